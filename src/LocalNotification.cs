/*
 * Schedules, repeats and cancels local notifications through a Java class, sending the app
 * identifier, texts, a packed colour and a fixed small icon name. SendRepeatingNotification first
 * turns a CalendarUnit into a fixed number of milliseconds. The Java class is loaded once and then
 * cached.
 */
using UnityEngine;

namespace Nirvana
{
    public static class LocalNotification
    {
        /// <summary>
        /// Only used to pick the repeat length; the enum value itself is never sent to Java, only
        /// the milliseconds derived from it.
        /// </summary>
        public enum CalendarUnit
        {
            Era,
            Year,
            Month,
            Day,
            Hour,
            Minute,
            Second,
            Week,
            Quarter
        }

        private static AndroidJavaClass localNotificationClass;

        public static void SendNotification(int id, long triggerAtMillis, string title, string message, Color32 color, string icon = "", bool sound = true, bool vibrate = true, bool lights = true)
        {
            var localNotification = GetLocalNotification();
            // The colour is packed as 0xRRGGBB and alpha is dropped; for example, (255, 128, 0)
            // gives 255*65536 + 128*256 + 0 = 16744448.
            localNotification.CallStatic("SetNotification", Application.identifier, id, triggerAtMillis, title, message, message, color.r * 0x10000 + color.g * 0x100 + color.b, icon, "notify_icon_small", sound, vibrate, lights);
        }

        public static void SendRepeatingNotification(int id, long triggerAtMillis, CalendarUnit repeatInterval, string title, string message, Color32 color, string icon = "", bool sound = true, bool vibrate = true, bool lights = true)
        {
            // Stays 0 when repeatInterval is outside the listed cases, for example an integer cast
            // to CalendarUnit.
            long interval = 0;
            switch (repeatInterval)
            {
                case CalendarUnit.Era:
                    // The lengths are fixed and ignore the calendar: an Era is 100 years of 365
                    // days and a Month is 30 days. The long factors keep the products out of int
                    // overflow, so Day is 86400000 and Year is 31536000000.
                    interval = 100L * 365 * 24 * 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Year:
                    interval = 365 * 24 * 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Month:
                    interval = 30 * 24 * 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Day:
                    interval = 24 * 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Hour:
                    interval = 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Minute:
                    interval = 60 * 1000L;
                    break;
                case CalendarUnit.Second:
                    interval = 1000L;
                    break;
                case CalendarUnit.Week:
                    interval = 7 * 24 * 60 * 60 * 1000L;
                    break;
                case CalendarUnit.Quarter:
                    interval = 15 * 60 * 1000L;
                    break;
            }
            var localNotification = GetLocalNotification();
            localNotification.CallStatic("SetRepeatingNotification", Application.identifier, id, triggerAtMillis, interval, title, message, message, color.r * 0x10000 + color.g * 0x100 + color.b, icon, "notify_icon_small", sound, vibrate, lights);
        }

        public static void CancelNotification(int id)
        {
            var localNotification = GetLocalNotification();
            // Only the id is passed here, without the app identifier that the send methods
            // include.
            localNotification.CallStatic("CancelNotification", id);
        }

        private static AndroidJavaClass GetLocalNotification()
        {
            if (localNotificationClass == null)
            {
                localNotificationClass = 
                    new AndroidJavaClass("com.nirvana.android.LocalNotification");
            }
            return localNotificationClass;
        }
    }
}
