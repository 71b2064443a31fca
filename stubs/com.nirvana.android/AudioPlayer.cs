// Stand-in for the phone's Java class com.nirvana.android.AudioPlayer: it keeps what is playing.
namespace com.nirvana.android
{
    public static class AudioPlayer
    {
        /// <summary>
        /// The URI being played, or null.
        /// </summary>
        public static string playing;

        public static void play(string uri)
        {
            playing = uri;
        }

        public static void stop()
        {
            playing = null;
        }
    }
}
