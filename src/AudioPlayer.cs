/*
 * Plays audio from a URI and stops it through static calls on a Java class, which is created on
 * first use and then reused from a static field.
 */
using UnityEngine;

namespace Nirvana
{
    public static class AudioPlayer
    {
        /// <summary>
        /// Null until the first Play or Stop call; GetAudioPlayer is the only place that sets it.
        /// </summary>
        private static AndroidJavaClass audioPlayerClass;
        
        public static void Play(string uri)
        {
            var audioPlayer = GetAudioPlayer();
            audioPlayer.CallStatic("play", uri);
        }

        public static void Stop()
        {
            var audioPlayer = GetAudioPlayer();
            audioPlayer.CallStatic("stop");
        }

        private static AndroidJavaClass GetAudioPlayer()
        {
            if (audioPlayerClass == null)
            {
                audioPlayerClass = new AndroidJavaClass("com.nirvana.android.AudioPlayer");
            }
            return audioPlayerClass;
        }
    }
}
