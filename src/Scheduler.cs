using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace Nirvana
{
    /// <summary>
    /// Hands tasks posted from any thread, such as Java callbacks, to the game's main loop: each
    /// runs once, in the order posted, at the next frame.
    /// </summary>
    public sealed class Scheduler : MonoBehaviour
    {
        private static readonly ConcurrentQueue<Action> tasks = new ConcurrentQueue<Action>();

        public static void PostTask(Action task)
        {
            tasks.Enqueue(task);
        }

        /// <summary>
        /// Created when the player loads the game and kept across scene loads, so nothing else has
        /// to start it.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Create()
        {
            var gameObject = new GameObject("Scheduler", typeof(Scheduler));
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Runs the tasks posted before this frame; one posted by a running task waits for the next
        /// frame. A task that throws is reported and the others still run.
        /// </summary>
        private void Update()
        {
            var count = tasks.Count;
            Action task;
            while (count-- > 0 && tasks.TryDequeue(out task))
            {
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
