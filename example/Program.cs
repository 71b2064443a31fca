// The example plays the game and the phone's user: it loads the player with the project's
// assembly, calls each job, steps frames where callbacks are due and prints what came back.
using System;
using System.Threading;
using Nirvana;
using UnityEngine;
using Phone = com.nirvana.android;

Player.Load(typeof(Scheduler).Assembly);

AudioPlayer.Play("file:///sdcard/theme.ogg");
Console.WriteLine("playing: " + Phone.AudioPlayer.playing);
AudioPlayer.Stop();
Console.WriteLine("after stop: " + (Phone.AudioPlayer.playing ?? "nothing"));

var started = AudioRecorder.Start();
Console.WriteLine("recording started: " + started + ", second start: " + AudioRecorder.Start());
Console.WriteLine("recorded to: " + AudioRecorder.Stop());

Console.WriteLine("unique id: " + DeviceTool.GetUniqueID() + ", idfv: " + DeviceTool.GetIDFV());
DeviceTool.SetScreenBrightness(0.3f);
Console.WriteLine("screen brightness: " + DeviceTool.GetScreenBrightness() + ", user's: " + DeviceTool.GetUserScreenBrightness());

var javaThread = new Thread(() => Scheduler.PostTask(() => Console.WriteLine("task posted from another thread ran at the frame")));
javaThread.Start();
javaThread.Join();
Player.Frame();

DialogManager.ShowMessage("Notice", "Maintenance at 02:00", "OK", () => Console.WriteLine("message dialog: OK pressed"));
Phone.DialogManager.pressButton("OK");
DialogManager.ShowConfirm("Shop", "Buy 60 diamonds?", "Buy", () => Console.WriteLine("confirm dialog: bought"), "Cancel", () => Console.WriteLine("confirm dialog: cancelled"));
Phone.DialogManager.pressButton("Cancel");
Player.Frame();

ImagePicker.PickFromCamera(1024, 256, (picked, scaled) => Console.WriteLine("camera pick: " + picked + ", scaled: " + scaled));
Phone.ImagePicker.finishPick("/sdcard/DCIM/avatar.jpg");
ImagePicker.PickFromPhoto(1024, 256, (picked, scaled) => Console.WriteLine("photo pick cancelled: " + (picked == null && scaled == null)));
Phone.ImagePicker.finishPick(null);
Player.Frame();

var inOneHour = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeMilliseconds();
LocalNotification.SendNotification(1, inOneHour, "Energy", "Your energy is full", new Color32(255, 128, 0, 255));
LocalNotification.SendRepeatingNotification(2, inOneHour, LocalNotification.CalendarUnit.Week, "Boss", "The weekly boss is back", new Color32(0, 128, 255, 255));
LocalNotification.CancelNotification(1);
foreach (var notification in Phone.LocalNotification.notifications)
{
    Console.WriteLine("notification " + notification.Key + " after cancelling 1: " + string.Join(", ", notification.Value));
}
