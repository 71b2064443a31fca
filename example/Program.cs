// The example plays the game and the phone's user: it loads the player with the project's
// assembly, calls each job, steps frames where callbacks are due and prints what came back.
using System;
using System.Threading;
using Nirvana;
using UnityEngine;
using Phone = com.nirvana.android;

// Adds the Scheduler behaviour through its [RuntimeInitializeOnLoadMethod]; without it, no
// Player.Frame runs posted tasks.
Player.Load(typeof(Scheduler).Assembly);

AudioPlayer.Play("file:///sdcard/theme.ogg");
Console.WriteLine("playing: " + Phone.AudioPlayer.playing);
AudioPlayer.Stop();
// Once stopped, the phone's player holds null, so the fallback text prints.
Console.WriteLine("after stop: " + (Phone.AudioPlayer.playing ?? "nothing"));

var started = AudioRecorder.Start();
// Only one recording is open at a time, so the second Start gives false; Stop gives that
// recording's path, which ends in record_1.amr here.
Console.WriteLine("recording started: " + started + ", second start: " + AudioRecorder.Start());
Console.WriteLine("recorded to: " + AudioRecorder.Stop());

Console.WriteLine("unique id: " + DeviceTool.GetUniqueID() + ", idfv: " + DeviceTool.GetIDFV());
DeviceTool.SetScreenBrightness(0.3f);
// The window's brightness is set apart from the user's, so this prints 0.3 and the stub's 0.5.
Console.WriteLine("screen brightness: " + DeviceTool.GetScreenBrightness() + ", user's: " + DeviceTool.GetUserScreenBrightness());

var javaThread = new Thread(() => Scheduler.PostTask(() => Console.WriteLine("task posted from another thread ran at the frame")));
javaThread.Start();
// Join makes sure the task is queued before the frame, which runs it on this thread.
javaThread.Join();
Player.Frame();

DialogManager.ShowMessage("Notice", "Maintenance at 02:00", "OK", () => Console.WriteLine("message dialog: OK pressed"));
// The label must match one that the open dialog was given, because the listener is looked up by
// that label.
Phone.DialogManager.pressButton("OK");
DialogManager.ShowConfirm("Shop", "Buy 60 diamonds?", "Buy", () => Console.WriteLine("confirm dialog: bought"), "Cancel", () => Console.WriteLine("confirm dialog: cancelled"));
Phone.DialogManager.pressButton("Cancel");
Player.Frame();

ImagePicker.PickFromCamera(1024, 256, (picked, scaled) => Console.WriteLine("camera pick: " + picked + ", scaled: " + scaled));
// The scaled copy's path adds the scale size before the extension, giving
// /sdcard/DCIM/avatar_256.jpg here; only the latest pick's listener is kept.
Phone.ImagePicker.finishPick("/sdcard/DCIM/avatar.jpg");
ImagePicker.PickFromPhoto(1024, 256, (picked, scaled) => Console.WriteLine("photo pick cancelled: " + (picked == null && scaled == null)));
Phone.ImagePicker.finishPick(null);
Player.Frame();

var inOneHour = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeMilliseconds();
LocalNotification.SendNotification(1, inOneHour, "Energy", "Your energy is full", new Color32(255, 128, 0, 255));
LocalNotification.SendRepeatingNotification(2, inOneHour, LocalNotification.CalendarUnit.Week, "Boss", "The weekly boss is back", new Color32(0, 128, 255, 255));
// Cancelling drops id 1 from the stub's table, so only notification 2 prints below.
LocalNotification.CancelNotification(1);
foreach (var notification in Phone.LocalNotification.notifications)
{
    Console.WriteLine("notification " + notification.Key + " after cancelling 1: " + string.Join(", ", notification.Value));
}

// Handlers go on before the calls, and the agent's answers reach them only at the frame below.
ChannelAgent.InitializedEvent += success => Console.WriteLine("channel initialized: " + success);
ChannelAgent.LoginEvent += login => Console.WriteLine("logged in: account " + login.AccountID + ", user " + login.UserName + ", token " + login.Token
    + ", time " + login.TimeStamp + ", type " + login.AccountType + ", fcm " + login.FcmFlag + ", error '" + login.Error + "'");
ChannelAgent.LogoutEvent += () => Console.WriteLine("logged out");
ChannelAgent.ExitEvent += () => Console.WriteLine("exited");
ChannelAgent.FaceBookEvent += json => Console.WriteLine("facebook page: " + json);
ChannelAgent.MemberCenterEvent += json => Console.WriteLine("member center: " + json);
ChannelAgent.CheckServerEvent += json => Console.WriteLine("server check: " + json);
ChannelAgent.ShowStoredvalueEvent += json => Console.WriteLine("stored value: " + json);

// The quote, the backslash and the null guild name test the user's JSON, which the tests expect to
// hold an empty string for the null.
var user = new ChannelUserInfo
{
    ZoneID = 3, ZoneName = "East", RoleID = 1001, RoleName = "Li \"the\" \\Blade", RoleLevel = 12, Currency = 500,
    Diamond = 60, VIP = 2, GuildName = null, UserID = "10001", CreateTime = 1765600000L, Reserved = "",
};
Console.WriteLine("channel: " + ChannelAgent.GetChannelID());
ChannelAgent.Initialize();
// The stub signs in a new guest account each time, and this first login gets 10001.
ChannelAgent.Login(user);
ChannelAgent.ReportEnterZone(user);
ChannelAgent.ReportCreateRole(user);
ChannelAgent.ReportLoginRole(user);
ChannelAgent.ReportLevelUp(user);
ChannelAgent.ReportLogoutRole(user);
ChannelAgent.Pay(user, "order-7", "diamond_60", 6.0);
ChannelAgent.FacebookActive("share");
ChannelAgent.MemberCenterActive("profile");
ChannelAgent.CheckServer("status");
ChannelAgent.ShowStoredvalue("diamonds");
// Goes to Application.OpenURL and not to the agent, so it is absent from the requests below.
ChannelAgent.OpenWebView("https://game.example/notice");
ChannelAgent.Logout(user);
ChannelAgent.Exit();
Player.Frame();

Console.WriteLine("web view opened: " + Application.OpenedURL);
var agent = com.nirvana.channel.ChannelAgent.getInstance();
foreach (var request in agent.requests)
{
    Console.WriteLine("agent got: " + string.Join(" | ", request));
}
// The stub's billing leaves every order unpaid, so this prints False.
Console.WriteLine("order-7 paid: " + agent.paidOrders["order-7"]);
