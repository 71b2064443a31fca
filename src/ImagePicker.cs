/*
 * Starts picking an image from the camera or the photo library through a Java class, passing the
 * pick and scale sizes and a proxy listener built around the caller's completion action. When Java
 * reports a result, the listener posts a task to Scheduler that calls the action with the picked
 * and scaled paths as strings.
 */
using System;
using UnityEngine;

namespace Nirvana
{
    public static class ImagePicker
    {
    	private static AndroidJavaClass imagePickerClass;

    	public static void PickFromCamera(int pickSize, int scaleSize, Action<string, string> complete)
    	{
            var imagePicker = GetImagePicker();
    	    imagePicker.CallStatic("pickFromCamera", pickSize, scaleSize, new PickListener(complete));
    	}

    	public static void PickFromPhoto(int pickSize, int scaleSize, Action<string, string> complete)
    	{
            var imagePicker = GetImagePicker();
    	    imagePicker.CallStatic("pickFromPhoto", pickSize, scaleSize, new PickListener(complete));
    	}

        private static AndroidJavaClass GetImagePicker()
        {
            if (imagePickerClass == null)
            {
                imagePickerClass = new AndroidJavaClass("com.nirvana.android.ImagePicker");
            }
            return imagePickerClass;
        }

        /// <summary>
        /// Holds one completion action per pick request; a new listener is created for every call.
        /// </summary>
        private class PickListener : AndroidJavaProxy
        {
            private Action<string, string> callback;

            public PickListener(Action<string, string> callback) : base("com.nirvana.android.ImagePickListener")
            {
                this.callback = callback;
            }

            /// <summary>
            /// Two onPick overloads let AndroidJavaProxy match the callback whether the Java side
            /// passes the paths as objects or as strings.
            /// </summary>
            private void onPick(AndroidJavaObject pickedPath, AndroidJavaObject scaledPath)
            {
                Scheduler.PostTask(() => 
                {
                    // Each Java object is turned into a string with toString, and a null argument
                    // reaches the callback as null, so (object, null) gives (its string, null).
                    callback(pickedPath == null ? null : pickedPath.Call<string>("toString"), scaledPath == null ? null : scaledPath.Call<string>("toString"));
                });
            }

            private void onPick(string pickedPath, string scaledPath)
            {
                Scheduler.PostTask(() => 
                {
                    callback(pickedPath, scaledPath);
                });
            }
        }
    }
}
