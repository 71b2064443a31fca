// Stand-in for the Unity engine and player: the application, colours, the game object model and
// a player loop that runs frames when the example or a test steps it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The player's bundle id.
        /// </summary>
        public static string identifier { get; } = "com.nirvana.game";

        /// <summary>
        /// The last URL the game asked to open; there is no browser here.
        /// </summary>
        public static string OpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            OpenedURL = url;
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Object
    {
        /// <summary>
        /// The stand-in never unloads a scene, so every object already outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        public GameObject(string name, params Type[] components)
        {
            foreach (var component in components)
            {
                Player.Behaviours.Add((MonoBehaviour)Activator.CreateInstance(component));
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }

    public static class Debug
    {
        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    /// <summary>
    /// The player loop, driven by the example and the tests.
    /// </summary>
    public static class Player
    {
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        /// <summary>
        /// Runs the game assembly's [RuntimeInitializeOnLoadMethod] methods, as the player does at
        /// start.
        /// </summary>
        public static void Load(Assembly game)
        {
            var flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var method in game.GetTypes().SelectMany(t => t.GetMethods(flags)))
            {
                if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                {
                    method.Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// Runs one frame on the calling thread: Update on each live MonoBehaviour.
        /// </summary>
        public static void Frame()
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var behaviour in Behaviours.ToArray())
            {
                behaviour.GetType().GetMethod("Update", flags)?.Invoke(behaviour, null);
            }
        }
    }
}
