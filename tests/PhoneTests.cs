/*
 * Tests the game-side DialogManager, ImagePicker and LocalNotification wrappers against the fake
 * Android side aliased as Phone, which records what it receives and lets a test press buttons or
 * finish picks. Results from the phone reach game callbacks only after Player.Frame() is called,
 * so each test checks state both before and after a frame. Notifications are stored in a
 * dictionary keyed by id, each holding the argument array sent to the phone.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Phone = com.nirvana.android;

namespace Nirvana.Tests
{
    public class PhoneTests
    {
        [Fact]
        public void MessageButtonRunsItsActionAtTheNextFrame()
        {
            var pressed = 0;
            DialogManager.ShowMessage("Notice", "Maintenance at 02:00", "OK", () => pressed++);
            Assert.Equal("Maintenance at 02:00", Phone.DialogManager.message);
            Phone.DialogManager.pressButton("OK");
            // Pressing the button queues the action rather than running it, so the count stays
            // zero until the frame.
            Assert.Equal(0, pressed);
            Player.Frame();
            Assert.Equal(1, pressed);
        }

        [Fact]
        public void ConfirmRunsOnlyThePressedButtonsAction()
        {
            var ran = new List<string>();
            foreach (var label in new[] { "Cancel", "Buy" })
            {
                // The dialog is shown again on each pass; pressing Cancel first and then Buy makes
                // the expected order cancel, confirm.
                DialogManager.ShowConfirm("Shop", "Buy 60 diamonds?", "Buy", () => ran.Add("confirm"), "Cancel", () => ran.Add("cancel"));
                Phone.DialogManager.pressButton(label);
                Player.Frame();
            }
            Assert.Equal(new[] { "cancel", "confirm" }, ran);
        }

        [Fact]
        public void PickHandsBothSizesToThePhoneAndBothPathsBack()
        {
            string[] paths = null;
            ImagePicker.PickFromCamera(1024, 256, (picked, scaled) => paths = new[] { picked, scaled });
            Assert.Equal(("camera", 1024, 256), (Phone.ImagePicker.source, Phone.ImagePicker.pickSize, Phone.ImagePicker.scaleSize));
            Phone.ImagePicker.finishPick("/sdcard/DCIM/face.jpg");
            // The scaled path is built from the picked path by adding an underscore and the scale
            // size before the extension: face.jpg with 256 becomes face_256.jpg.
            Assert.Null(paths);
            Player.Frame();
            Assert.Equal(new[] { "/sdcard/DCIM/face.jpg", "/sdcard/DCIM/face_256.jpg" }, paths);
        }

        [Fact]
        public void CancelledPickGivesNullPaths()
        {
            // Seeded with non-null strings so the null result proves the callback actually ran.
            var paths = new[] { "none yet", "none yet" };
            ImagePicker.PickFromPhoto(512, 128, (picked, scaled) => paths = new[] { picked, scaled });
            Assert.Equal("photo", Phone.ImagePicker.source);
            Phone.ImagePicker.finishPick(null);
            Player.Frame();
            Assert.Equal(new string[] { null, null }, paths);
        }

        [Fact]
        public void NotificationReachesThePhoneAndCancelRemovesOnlyItsOwn()
        {
            LocalNotification.SendNotification(1, 1000L, "Energy", "Energy is full", new Color32(255, 128, 0, 7), "energy", true, false, true);
            LocalNotification.SendRepeatingNotification(2, 2000L, LocalNotification.CalendarUnit.Day, "Daily", "Rewards", new Color32());
            // The message appears twice. The color is packed as RGB with alpha dropped: 255 << 16
            // | 128 << 8 | 0 = 16744448, and alpha 7 does not appear.
            var expected = new object[] { Application.identifier, 1, 1000L, "Energy", "Energy is full", "Energy is full", 16744448, "energy", "notify_icon_small", true, false, true };
            Assert.Equal(expected, Phone.LocalNotification.notifications[1]);
            LocalNotification.CancelNotification(1);
            Assert.False(Phone.LocalNotification.notifications.ContainsKey(1));
            // Cancelling id 1 leaves the repeating notification with id 2 in place.
            Assert.True(Phone.LocalNotification.notifications.ContainsKey(2));
        }

        [Fact]
        public void RepeatIntervalForEachUnitAndZeroOutsideTheEnum()
        {
            var intervals = new Dictionary<LocalNotification.CalendarUnit, long>
            {
                { LocalNotification.CalendarUnit.Era, 3153600000000L },
                { LocalNotification.CalendarUnit.Year, 31536000000L },
                { LocalNotification.CalendarUnit.Month, 2592000000L },
                { LocalNotification.CalendarUnit.Day, 86400000L },
                { LocalNotification.CalendarUnit.Hour, 3600000L },
                { LocalNotification.CalendarUnit.Minute, 60000L },
                { LocalNotification.CalendarUnit.Second, 1000L },
                { LocalNotification.CalendarUnit.Week, 604800000L },
                { LocalNotification.CalendarUnit.Quarter, 900000L },
                { (LocalNotification.CalendarUnit)99, 0L },
            };
            foreach (var pair in intervals)
            {
                // Reuses id 3, so each send overwrites the previous entry; index 3 of its array
                // holds the repeat interval in milliseconds, for example Day is 24 × 3600 × 1000 =
                // 86400000, and an undefined unit gives 0.
                LocalNotification.SendRepeatingNotification(3, 0L, pair.Key, "Title", "Message", new Color32());
                Assert.Equal(pair.Value, Phone.LocalNotification.notifications[3][3]);
            }
        }
    }
}
