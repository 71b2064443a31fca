// Stand-in for the phone's Java class com.nirvana.android.LocalNotification: it keeps each scheduled
// notification's arguments under its id; nothing is shown here.
using System.Collections.Generic;

namespace com.nirvana.android
{
    public static class LocalNotification
    {
        public static readonly Dictionary<int, object[]> notifications = new Dictionary<int, object[]>();

        public static void SetNotification(string identifier, int id, long triggerAtMillis, string title, string message, string ticker, int color, string icon, string smallIcon, bool sound, bool vibrate, bool lights)
        {
            notifications[id] = new object[] { identifier, id, triggerAtMillis, title, message, ticker, color, icon, smallIcon, sound, vibrate, lights };
        }

        public static void SetRepeatingNotification(string identifier, int id, long triggerAtMillis, long interval, string title, string message, string ticker, int color, string icon, string smallIcon, bool sound, bool vibrate, bool lights)
        {
            notifications[id] = new object[] { identifier, id, triggerAtMillis, interval, title, message, ticker, color, icon, smallIcon, sound, vibrate, lights };
        }

        public static void CancelNotification(int id)
        {
            notifications.Remove(id);
        }
    }
}
