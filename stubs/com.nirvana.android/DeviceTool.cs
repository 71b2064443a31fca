// Stand-in for the phone's Java class com.nirvana.android.DeviceTool: this device's ids, the game
// window's brightness and the user's system brightness.
using System;

namespace com.nirvana.android
{
    public static class DeviceTool
    {
        private static readonly string uniqueID = Guid.NewGuid().ToString();
        private static readonly string idfv = Guid.NewGuid().ToString();

        /// <summary>
        /// -1 lets the window follow the user's brightness, as on Android.
        /// </summary>
        private static float screenBrightness = -1f;

        private static readonly float userScreenBrightness = 0.5f;

        public static string getUniqueID()
        {
            return uniqueID;
        }

        public static string getIDFV()
        {
            return idfv;
        }

        public static void setScreenBrightness(float brightness)
        {
            screenBrightness = brightness;
        }

        public static float getScreenBrightness()
        {
            return screenBrightness;
        }

        public static float getUserScreenBrightness()
        {
            return userScreenBrightness;
        }
    }
}
