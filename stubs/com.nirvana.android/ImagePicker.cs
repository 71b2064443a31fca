// Stand-in for the phone's Java class com.nirvana.android.ImagePicker: it keeps the open pick, and
// finishPick plays the phone's user. There is no camera or gallery here.
using System.IO;
using UnityEngine;

namespace com.nirvana.android
{
    public static class ImagePicker
    {
        /// <summary>
        /// "camera" or "photo" while a pick is open, else null.
        /// </summary>
        public static string source;
        public static int pickSize;
        public static int scaleSize;
        private static AndroidJavaProxy listener;

        public static void pickFromCamera(int pickSize, int scaleSize, AndroidJavaProxy listener)
        {
            Open("camera", pickSize, scaleSize, listener);
        }

        public static void pickFromPhoto(int pickSize, int scaleSize, AndroidJavaProxy listener)
        {
            Open("photo", pickSize, scaleSize, listener);
        }

        /// <summary>
        /// The user picks the file at pickedPath, or cancels with null; the listener gets the
        /// picked path and the path of its copy scaled to scaleSize.
        /// </summary>
        public static void finishPick(string pickedPath)
        {
            var scaledPath = pickedPath == null ? null
                : Path.ChangeExtension(pickedPath, null) + "_" + scaleSize + Path.GetExtension(pickedPath);
            source = null;
            listener.Invoke("onPick", new object[] { pickedPath, scaledPath });
        }

        private static void Open(string source, int pickSize, int scaleSize, AndroidJavaProxy listener)
        {
            ImagePicker.source = source;
            ImagePicker.pickSize = pickSize;
            ImagePicker.scaleSize = scaleSize;
            ImagePicker.listener = listener;
        }
    }
}
