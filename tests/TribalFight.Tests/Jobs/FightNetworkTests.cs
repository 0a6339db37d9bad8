using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using com.VelteRel;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class FightNetworkTests
    {
        private readonly GameFixture _game;

        public FightNetworkTests(GameFixture game)
        {
            _game = game;
        }

        /// <summary>
        /// The other player, as a second client process would be: the network stand-in's wire (one JSON string array a
        /// line), carrying the game's own ReadData RPC and parser.
        /// </summary>
        private sealed class Rival : IDisposable
        {
            public const string Id = "rival";
            private readonly TcpClient _client = new TcpClient();
            private readonly StreamWriter _writer;
            private readonly GameParser _parser = new GameParser(new NetSerializer());
            private readonly List<IParserData> _received = new List<IParserData>();

            public Rival(int port, Process server, StringBuilder output)
            {
                var end = DateTime.UtcNow.AddSeconds(30);
                while (!BattleServerStartTests.Text(output).Contains("Battle server lifecycle finished."))
                {
                    Assert.False(server.HasExited || DateTime.UtcNow > end, BattleServerStartTests.Text(output));
                    Thread.Sleep(50);
                }
                _client.Connect(IPAddress.Loopback, port);
                var reader = new StreamReader(_client.GetStream());
                Assert.Equal("W", JsonSerializer.Deserialize<string[]>(reader.ReadLine())[0]);
                _writer = new StreamWriter(_client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                new Thread(() =>
                {
                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            var data = _parser.DecodingData(Convert.FromBase64String(JsonSerializer.Deserialize<string[]>(line)[4]));
                            lock (_received)
                                _received.Add(data);
                        }
                    }
                    catch (Exception)
                    {
                        // the connection is closed
                    }
                }) { IsBackground = true }.Start();
            }

            public void Send(IGameEvent gameEvent)
            {
                string data = Convert.ToBase64String(_parser.EncodingData((IParserData)gameEvent));
                _writer.WriteLine(JsonSerializer.Serialize(new[] { "R", "ReadData", "Server", "rival", data }));
            }

            public List<T> Received<T>()
            {
                lock (_received)
                    return _received.OfType<T>().ToList();
            }

            public void Dispose()
            {
                _client.Close();
            }
        }

        private static CommandOld Strike(CommandType type = CommandType.TouchSwipeLeft)
        {
            return new CommandOld(type, new Dictionary<string, object> { { AttributesType.Distance.ToString(), 0f } });
        }

        /// <summary>
        /// The host's battle server as a child process, and two players: the rival connects first (its fighter stands
        /// left and its strike lands first), then the game's own pipeline, in the map that toBattle's window loads;
        /// toBattle calls start once the server's arguments are known, as the matcher would. Both get the two fighters
        /// and the battle begins; then one strike of the rival's lowers the player's health on both sides. The battle is
        /// played to its end (the player wins while the rival steps back, loses when both strike), the server exits with
        /// code 0 and the player's pipeline shows its result window; then gets the window's argument and the server's log.
        /// </summary>
        private static void Battle(int port, Func<string> arguments, Action<Action> toBattle, bool win, Action<WindowBattleResultArg, string> then)
        {
            var output = new StringBuilder();
            string logPath = Path.Combine(Path.GetTempPath(), "battle-logs-" + Guid.NewGuid().ToString("N"));
            Process server = null;
            Rival rival = null;
            Action start = () =>
            {
                server = BattleServerStartTests.Start("port" + port + " numberOfParticipants2 logFileNamebattle logPath" + logPath + " " + arguments(), output);
                rival = new Rival(port, server, output);
                var connected = new PlayerIsConnectedTFEvent(Rival.Id, 0, 0);
                connected.Attributes.Add("CharacterType", CharacterType.Bull);
                rival.Send(connected);
            };
            try
            {
                GameFixture.NewPlayer("Net");
                FightScene.Load(() => toBattle(start));
                var client = new GameObject("NetClient");
                client.AddComponent<NetworkView>();
                client.AddComponent<UnityNetClientModule>();

                GameFixture.Run(() => rival.Received<CreatPlayersEvent>().Any() && GameController.I.GetEnemyFighter, 30);
                var fighters = rival.Received<CreatPlayersEvent>().Single().Fighters;
                Assert.Equal(new[] { Rival.Id, Game.Profile.Data.Id }, fighters.Select(f => f.Id));
                Assert.Equal(CharacterType.Bull, GameController.I.GetEnemyFighter.CharacterType);
                rival.Send(new PlayerIsReadyEvent(Rival.Id));
                GameFixture.Run(() => rival.Received<BeginigBattleEvent>().Any(), 30);

                float health = GameController.I.GetMyFighter.Parameter.Health;
                GameController.I.SendCommand(Game.Profile.Data.Id, Strike());
                rival.Send(new CommandEvent(Rival.Id, Strike()));
                GameFixture.Run(() => GameController.I.GetMyFighter.Parameter.Health < health, 30);
                var hit = rival.Received<ActionsEvent>().SelectMany(e => e.Actions).Single(a => a.PlayerId == Game.Profile.Data.Id);
                Assert.Equal(GameController.I.GetMyFighter.Parameter.Health, hit.GetAttribute<float>(AttributesType.Health));

                // The server pairs the two queues one exchange at a time, as soon as both fighters are free; the first
                // fighter's strike lands, else the second's unless the first stands still.
                for (int i = 0; i < 30; i++)
                {
                    GameController.I.SendCommand(Game.Profile.Data.Id, Strike());
                    rival.Send(new CommandEvent(Rival.Id, Strike(win ? CommandType.MoveBackward : CommandType.TouchSwipeLeft)));
                }
                GameFixture.Run(() => rival.Received<BattleFinishedEvent>().Any(), 60);
                Assert.Equal(win ? Game.Profile.Data.Id : Rival.Id, rival.Received<BattleFinishedEvent>().Single().Winned);
                Assert.True(server.WaitForExit(30000), BattleServerStartTests.Text(output));
                Assert.Equal(0, server.ExitCode);
                GameFixture.Run(() => UnityEngine.Object.FindObjectOfType<WindowBattleResult>(), 30);
                var result = (WindowBattleResultArg)UnityEngine.Object.FindObjectOfType<WindowBattleResult>().Parameter;
                Assert.Equal(win, result.IsWin);
                then?.Invoke(result, File.ReadAllText(Directory.GetFiles(logPath).Single()));
            }
            finally
            {
                rival?.Dispose();
                if (server != null && !server.HasExited)
                    server.Kill();
                server?.WaitForExit();
                NetClient.Disconnect();
                Application.LoadLevel("Main");
                GameFixture.Wait(0.1f);
            }
        }

        [Fact]
        public void J64_LocalPvPPlaysABattleOnTheLocalBattleServer()
        {
            // As in a session that has not opened the ladder: the fight's character has no ladder step, so no award.
            LadderProgressManager.I.SetCurrentlyCharacter(CharacterType.None);
            foreach (bool win in new[] { true, false })
            {
                Battle(27000, () => "", start =>
                {
                    start();
                    new WindowLocalMatchingArg(Online.Menu()).EnterMatching();
                }, win, null);
            }
        }

        [Fact]
        public void J65_TheOnlineClientPlaysTheMatchedBattleToItsEndAndTheWebHasItsResult()
        {
            int port = Rules.WebRulesTests.FreePort();
            _game.Settings.BattlePort = port;
            try
            {
                Battle(port, () => "battleId" + Game.Matching.Data.ConnectionInfo.BattleId + " matcherUri" + _game.Url + " serverTimeLife120", start =>
                {
                    var matching = new WindowMatchingArg(Online.Menu(), Online.Bets().Get("1"));
                    // The matcher starts the battle's server before the players join it.
                    Action onStarted = null;
                    onStarted = () =>
                    {
                        Game.Matching.OnStarted -= onStarted;
                        start();
                    };
                    Game.Matching.OnStarted += onStarted;
                    matching.EnterMatching();
                    GameFixture.Run(() => Application.loadedLevelName == "map8", 20);
                }, true, (result, log) =>
                {
                    // The client's pipeline asked the web for the result the server reported; the rival has no account.
                    Assert.Equal("ok", Game.Matching.Data.StatusSearchBattleResult);
                    Assert.Equal((Game.Profile.Data.Nickname, ""), (result.WinnersName, result.LoserName));
                    Assert.Contains("Step EndServerStep starting.", log);
                });
            }
            finally
            {
                _game.Settings.BattlePort = new GameServerStub.ServerSettings().BattlePort;
            }
        }
    }
}
