// The example plays the game and the phone's user: it loads the player with the project's
// assembly, calls each job, steps frames where callbacks are due and prints what came back.
using System;
using System.Threading;
using Nirvana;
using UnityEngine;

Player.Load(typeof(Scheduler).Assembly);

AudioPlayer.Play("file:///sdcard/theme.ogg");
Console.WriteLine("playing: " + com.nirvana.android.AudioPlayer.playing);
AudioPlayer.Stop();
Console.WriteLine("after stop: " + (com.nirvana.android.AudioPlayer.playing ?? "nothing"));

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
