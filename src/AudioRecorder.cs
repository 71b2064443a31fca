/*
 * Starts and stops recording through static calls on a Java class that is cached after first use.
 * Start returns the Java side's bool, and Stop returns its string result unchanged.
 */
using UnityEngine;

namespace Nirvana
{
    public static class AudioRecorder
    {
        private static AndroidJavaClass audioRecorderClass;
        
        public static bool Start()
        {
            var audioRecorder = GetAudioRecorder();
            return audioRecorder.CallStatic<bool>("start");
        }

        public static string Stop()
        {
            var audioRecorder = GetAudioRecorder();
            return audioRecorder.CallStatic<string>("stop");
        }

        private static AndroidJavaClass GetAudioRecorder()
        {
            if (audioRecorderClass == null)
            {
                audioRecorderClass = new AndroidJavaClass("com.nirvana.android.AudioRecorder");
            }
            return audioRecorderClass;
        }
    }
}
