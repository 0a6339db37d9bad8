using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServerStub;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TribalFight.Tests
{
    /// <summary>
    /// The game booted once, as the host boots it, against the game-server stand-in on a loopback port. Game.Awake
    /// runs once a process, so every test of the collection plays in this one session.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public GameFixture()
        {
            EngineLoop.Reset();
            EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "TribalFight.Tests." + Guid.NewGuid().ToString("N"));
            Settings = new ServerSettings { Port = 0, Log = TextWriter.Null, EventsTimeoutSeconds = 1 };
            Server = new GameServer(Settings);
            Server.Start();
            Url = "http://127.0.0.1:" + Server.Port;
            Game.OnFacebookIsInit += () => FacebookIsInit = true;
            Program.Boot(Url);
        }

        /// <summary>Whether the boot's Game raised OnFacebookIsInit.</summary>
        public static bool FacebookIsInit { get; private set; }

        public GameServer Server { get; private set; }

        /// <summary>The settings the server stand-in runs with; a test may change one for a while.</summary>
        public ServerSettings Settings { get; private set; }

        public string Url { get; private set; }

        /// <summary>Registers a new player as the registration window does.</summary>
        public static void NewPlayer(string nickname)
        {
            SignIn(() =>
            {
                Application.LoadLevel("Authorization");
                new WindowEnterRegistrationNameArg().Register(nickname);
            });
        }

        /// <summary>Runs a sign-in, and the frames until it has left Authorization and the friend list it then asks for has come.</summary>
        public static void SignIn(Action signIn)
        {
            signIn();
            Run(() => Application.loadedLevelName != "Authorization");
            bool friends = false;
            Action loaded = () => friends = true;
            Game.Friends.OnGotFriendshipList += loaded;
            Run(() => friends);
            Game.Friends.OnGotFriendshipList -= loaded;
        }

        /// <summary>Runs frames until done() holds; fails after the given seconds.</summary>
        public static void Run(Func<bool> done, double seconds = 10)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("The game did not get there in " + seconds + " s.");
                EngineLoop.Frame(1f / 30f);
                Thread.Sleep(2);
            }
        }

        /// <summary>Runs frames for the given game time.</summary>
        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += 1f / 30f)
                EngineLoop.Frame(1f / 30f);
        }

        /// <summary>The dialog part of a scene: a windows factory with the WindowMessage and WindowDialog prefabs the dialog hooks show.</summary>
        public static void Windows()
        {
            var message = Prefab<WindowMessage>();
            message.Message = Part<UILabel>(message);
            var dialog = Prefab<WindowDialog>();
            dialog.Message = Part<UILabel>(dialog);
            dialog.lbTitle = Part<UILabel>(dialog);
            dialog.lbYes = Part<UILabel>(dialog);
            dialog.lbNos = Part<UILabel>(dialog);
            new GameObject("Windows").AddComponent<NGUIWindowsFactory>().WindowPrefabs = new List<UiWindow> { message, dialog };
        }

        /// <summary>The text of the message window on screen; null when none is shown.</summary>
        public static string Message()
        {
            var window = UnityEngine.Object.FindObjectOfType<WindowMessage>();
            return window ? window.Message.text : null;
        }

        /// <summary>A component on a new child of the parent, as the scene or prefab holds it.</summary>
        public static T Part<T>(Component parent) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        private static T Prefab<T>() where T : UiWindow
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
