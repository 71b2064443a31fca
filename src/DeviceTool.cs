/*
 * Reads device identifiers and gets or sets screen brightness through static calls on one Java
 * class. The class is loaded on first use and cached in a static field.
 */
using UnityEngine;

namespace Nirvana
{
    public static class DeviceTool
    {
        /// <summary>
        /// Null until the first call; every public method goes through GetDeviceTool, so none of
        /// them reads this field directly.
        /// </summary>
        private static AndroidJavaClass deviceToolClass;

        public static string GetUniqueID()
        {
            var deviceTool = GetDeviceTool();
            return deviceTool.CallStatic<string>("getUniqueID");
        }

        public static string GetIDFV()
        {
            var deviceTool = GetDeviceTool();
            return deviceTool.CallStatic<string>("getIDFV");
        }

        public static void SetScreenBrightness(float brightness)
        {
            var deviceTool = GetDeviceTool();
            // No range check is made here; the float is passed to Java as given.
            deviceTool.CallStatic("setScreenBrightness", brightness);
        }

        public static float GetScreenBrightness()
        {
            var deviceTool = GetDeviceTool();
            return deviceTool.CallStatic<float>("getScreenBrightness");
        }

        /// <summary>
        /// Uses a different Java method from GetScreenBrightness, so the two can return different
        /// values.
        /// </summary>
        public static float GetUserScreenBrightness()
        {
            var deviceTool = GetDeviceTool();
            return deviceTool.CallStatic<float>("getUserScreenBrightness");
        }

        private static AndroidJavaClass GetDeviceTool()
        {
            if (deviceToolClass == null)
            {
                deviceToolClass = new AndroidJavaClass("com.nirvana.android.DeviceTool");
            }
            return deviceToolClass;
        }
    }
}
