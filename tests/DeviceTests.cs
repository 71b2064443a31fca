/*
 * Checks the device wrappers against the phone stubs, and checks Scheduler's frame rules. A module
 * initializer loads the game once, so Scheduler exists before any test steps a frame. Parallel
 * runs are off because the stubs, the task queue and the redirected error stream are static state
 * that every test shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;
using Phone = com.nirvana.android;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Tests
{
    internal static class Game
    {
        /// <summary>
        /// The player loads the game once, when the test assembly loads.
        /// </summary>
        [ModuleInitializer]
        internal static void Load()
        {
            Player.Load(typeof(Scheduler).Assembly);
        }
    }

    public class DeviceTests
    {
        [Fact]
        public void PlayAndStopReachThePhonesPlayer()
        {
            AudioPlayer.Play("file:///sdcard/theme.ogg");
            Assert.Equal("file:///sdcard/theme.ogg", Phone.AudioPlayer.playing);
            AudioPlayer.Stop();
            Assert.Null(Phone.AudioPlayer.playing);
        }

        [Fact]
        public void OnlyOneRecordingAtATime()
        {
            Assert.True(AudioRecorder.Start());
            Assert.False(AudioRecorder.Start());
            Assert.EndsWith(".amr", AudioRecorder.Stop());
            // Stop clears the open recording, so a second Stop finds none.
            Assert.Null(AudioRecorder.Stop());
        }

        [Fact]
        public void IdsAreStableAndBrightnessKeepsTheUsersOwn()
        {
            var uniqueID = DeviceTool.GetUniqueID();
            Assert.NotEmpty(uniqueID);
            Assert.NotEqual(uniqueID, DeviceTool.GetIDFV());
            Assert.Equal(uniqueID, DeviceTool.GetUniqueID());
            var userBrightness = DeviceTool.GetUserScreenBrightness();
            DeviceTool.SetScreenBrightness(0.3f);
            Assert.Equal(0.3f, DeviceTool.GetScreenBrightness());
            // The two ids come from separate GUIDs that stay fixed for the run.
            Assert.Equal(userBrightness, DeviceTool.GetUserScreenBrightness());
        }

        [Fact]
        public void TasksFromAnotherThreadRunAtTheNextFrameOnItsThreadInOrder()
        {
            var ran = new List<string>();
            var errors = new StringWriter();
            Console.SetError(errors);
            var poster = new Thread(() =>
            {
                Scheduler.PostTask(() =>
                {
                    ran.Add("first on " + Environment.CurrentManagedThreadId);
                    Scheduler.PostTask(() => ran.Add("posted during the frame"));
                });
                Scheduler.PostTask(() => throw new InvalidOperationException("a failing task"));
                Scheduler.PostTask(() => ran.Add("second on " + Environment.CurrentManagedThreadId));
            });
            poster.Start();
            poster.Join();
            Assert.Empty(ran);

            Player.Frame();
            var frameThread = Environment.CurrentManagedThreadId;
            // The frame counts three queued tasks and runs just those, on its own thread: the
            // first, then the failing one, which is logged while the rest go on, then the second.
            // The task posted during the frame waits.
            Assert.Equal(new[] { "first on " + frameThread, "second on " + frameThread }, ran);
            Assert.Contains("a failing task", errors.ToString());
            Player.Frame();
            // The next frame runs it, as the third entry.
            Assert.Equal("posted during the frame", ran[2]);
        }
    }
}
