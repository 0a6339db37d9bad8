using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using UnityEngine;

namespace TribalFight.Tests.Jobs
{
    /// <summary>What the play tests share: scene objects and waiting for a manager's answer.</summary>
    internal static class Play
    {
        /// <summary>A scene script as the scene holds it, not yet awake (its Awake needs inspector fields).</summary>
        public static T Inactive<T>() where T : Component
        {
            var holder = new GameObject(typeof(T).Name);
            holder.SetActive(false);
            return holder.AddComponent<T>();
        }

        /// <summary>Runs a call and the frames until the handler it subscribed has fired.</summary>
        public static void Await(Action<Action> subscribe, Action<Action> unsubscribe, Action call)
        {
            bool done = false;
            Action handler = () => done = true;
            subscribe(handler);
            call();
            GameFixture.Run(() => done);
            unsubscribe(handler);
        }

        /// <summary>Logs the saved player in again as the login window does: its profile and ladder progress are read anew.</summary>
        public static void Login()
        {
            Application.LoadLevel("Authorization");
            new WindowAuthorizationArg().Authorize(null);
            GameFixture.Run(() => Application.loadedLevelName != "Authorization");
        }

        /// <summary>Runs a call and the frames until it shows a message dialog (still shown through the boot scene's hook); returns it.</summary>
        public static IMessageDialogArg Dialog(Action call)
        {
            var show = DialogManager.MessageDialogAction;
            IMessageDialogArg shown = null;
            DialogManager.MessageDialogAction = arg =>
            {
                shown = shown ?? arg;
                show(arg);
            };
            try
            {
                call();
                GameFixture.Run(() => shown != null);
            }
            finally
            {
                DialogManager.MessageDialogAction = show;
            }
            return shown;
        }

        public static void Search(CharacterType opponent, bool tutorial = false)
        {
            Await(h => AsynchPvPManager.I.OnFound += h, h => AsynchPvPManager.I.OnFound -= h,
                  () => AsynchPvPManager.I.SearchOpponent(CharacterType.TigerBlue, opponent, tutorial));
        }

        /// <summary>Searches, as the account whose identity is set, until the server offers the given player.</summary>
        public static void SearchFor(string nickname)
        {
            for (int i = 0; i < 2000 && AsynchPvPManager.I.Opponent?.Nickname != nickname; i++)
            {
                Search(CharacterType.TigerBlue);
            }
            if (AsynchPvPManager.I.Opponent.Nickname != nickname)
                throw new InvalidOperationException("the server never offered " + nickname);
        }

        public static void Start()
        {
            Await(h => AsynchPvPManager.I.OnStarted += h, h => AsynchPvPManager.I.OnStarted -= h, AsynchPvPManager.I.Start);
        }

        public static void Finish(bool win)
        {
            Action<bool, com.VelteRel.Games.TribalFight.AsynchPvP.Data.AsynchPvPReward> handler = null;
            Await(h => AsynchPvPManager.I.OnFinished += handler = (w, r) => h(), h => AsynchPvPManager.I.OnFinished -= handler,
                  () => AsynchPvPManager.I.Finish(win));
        }

        /// <summary>A fresh player's unique nickname (the server's limit is 16 characters).</summary>
        public static string Nick(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 16 - prefix.Length);
        }
    }
}
