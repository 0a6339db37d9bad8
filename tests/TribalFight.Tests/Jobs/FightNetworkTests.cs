using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using com.VelteRel;
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class FightNetworkTests
    {
        public FightNetworkTests(GameFixture game)
        {
        }

        /// <summary>
        /// Loads a fight map in a network mode with the scene's client module, and a battle server in this process (the
        /// game's UnityNetServerModule listening on the port); returns the events the server receives, decoded.
        /// </summary>
        private static List<IParserData> Connect(GameMode mode, int port)
        {
            GameFixture.NewPlayer("Net");
            FightScene.Load(mode);
            var client = new GameObject("NetClient");
            client.AddComponent<NetworkView>();
            client.AddComponent<UnityNetClientModule>();
            var server = new GameObject("BattleServer");
            server.AddComponent<NetworkView>();
            server.AddComponent<UnityNetServerModule>();
            NetServer.InitializeServer(2, port);
            var parser = new GameParser(new NetSerializer());
            var received = new List<IParserData>();
            Action<byte[]> onData = data => received.Add(parser.DecodingData(data));
            NetServer.ResponseRecieved += onData;
            try
            {
                GameFixture.Run(() => received.Count > 0);
                GameFixture.Wait(1);
            }
            finally
            {
                NetServer.ResponseRecieved -= onData;
                NetClient.Disconnect();
                NetServer.Disconnect();
            }
            return received;
        }

        private static void AssertConnectedAndWaiting(List<IParserData> received)
        {
            var connected = Assert.IsType<PlayerIsConnectedTFEvent>(Assert.Single(received));
            Assert.Equal(Game.Profile.Data.Id, connected.PlayerId);
            Assert.Equal(CharactersFactory.SelectedType.ToString(), connected.Attributes["CharacterType"].ToString());
            Assert.Equal(Team.I[CharactersFactory.SelectedType].AuraIndex, connected.Aura);
            Assert.Empty(GameController.I.FighterViews);
            Application.LoadLevel("Main");
        }

        [Fact]
        public void J64_LocalPvPConnectsToTheLocalBattleServerReportsItselfAndWaitsForThePlayers()
        {
            AssertConnectedAndWaiting(Connect(GameMode.Local, 27000));
        }

        [Fact]
        public void J65_TheOnlineClientConnectsToTheMatchedBattleServerReportsItselfAndWaitsForThePlayers()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BCManager.Init("b1", "127.0.0.1", port);

            AssertConnectedAndWaiting(Connect(GameMode.Multyplayer, port));
        }
    }
}
