// Stand-in for the phone's Java class com.nirvana.android.AudioRecorder: it keeps the file that the
// recording going now is written to; there is no microphone here.
using System.IO;

namespace com.nirvana.android
{
    public static class AudioRecorder
    {
        private static string recordingPath;
        private static int recordings;

        public static bool start()
        {
            if (recordingPath != null)
            {
                return false;
            }
            recordingPath = Path.Combine(Path.GetTempPath(), "record_" + ++recordings + ".amr");
            return true;
        }

        public static string stop()
        {
            var path = recordingPath;
            recordingPath = null;
            return path;
        }
    }
}
