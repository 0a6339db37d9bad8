// Stand-in for the game's web server: the settings it runs with.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStub
{
    /// <summary>
    /// Everything the stand-in server does not compute: the port, the battle server address, start money, awards and prices.
    /// </summary>
    public sealed class ServerSettings
    {
        public int Port { get; set; }
        public string BattleHost { get; set; } = "127.0.0.1";
        public int BattlePort { get; set; } = 27000;
        public string BattleMap { get; set; } = "map8";
        /// <summary>The game's Resources folder (holding Configurations); null walks up from the working directory.</summary>
        public string Resources { get; set; }
        public TextWriter Log { get; set; } = Console.Out;

        public int StartSilver { get; set; } = 1000;
        public int StartGold { get; set; } = 100;
        public string StartCharacter { get; set; } = "TigerBlue";
        public int StartRating { get; set; } = 1000;
        public int NicknameMaxLength { get; set; } = 16;

        public int WinSilver { get; set; } = 100;
        public int WinExp { get; set; } = 50;
        public int LoseExp { get; set; } = 10;
        public int LadderTries { get; set; } = 3;
        public int LadderChapters { get; set; } = 3;
        public int LadderLadders { get; set; } = 3;
        public int LadderSteps { get; set; } = 5;
        public int ExpPerLevel { get; set; } = 100;

        public int BetPerLevel { get; set; } = 20;
        public int RerollPrice { get; set; } = 50;
        public int RatingStep { get; set; } = 25;
        public int RatingAwardSilver { get; set; } = 100;
        public int FragmentsPerScroll { get; set; } = 10;
        public int DailySilver { get; set; } = 100;
        public int DailyScroll { get; set; } = 1;
        /// <summary>The rating week's length in seconds; when it runs out the brutal and best-gear standings close.</summary>
        public int RatingWeekSeconds { get; set; } = 7 * 24 * 3600;
        /// <summary>The award of each first place of the brutal list, place 1 first: the character its challenge fights.</summary>
        public List<string> BrutalAwards { get; set; } = new List<string> { "Bear", "Eagle", "DragonRed" };
        /// <summary>The award of each first place of the best-gear list, place 1 first: the items it unlocks.</summary>
        public List<int[]> BestGearAwards { get; set; } = new List<int[]> { new[] { 4 } };

        public int DefaultSilverPrice { get; set; } = 100;
        public int CharacterPrice { get; set; } = 500;
        public int ExpPerGold { get; set; } = 5;
        public int ExchangeRate { get; set; } = 100;

        public List<GoldPack> GoldPacks { get; set; } = new List<GoldPack>
        {
            new GoldPack("gold100", "gold_pack_100", "100 gold", "99", "100"),
            new GoldPack("gold500", "gold_pack_500", "500 gold", "399", "500"),
        };
        public List<GameEntry> Games { get; set; } = new List<GameEntry> { new GameEntry("1", "TribalFight") };
        public List<BetEntry> Bets { get; set; } = new List<BetEntry>
        {
            new BetEntry("1", "small", false, true, 50, "Silver"),
            new BetEntry("2", "big", false, true, 10, "Gold"),
            new BetEntry("3", "custom", true, true, 0, "Silver"),
            new BetEntry("4", "custom", true, true, 0, "Gold"),
        };
        public int DuelPeriod { get; set; } = 24;
        public List<ArenaBet> ArenaBets { get; set; } = new List<ArenaBet> { new ArenaBet(1, 50, "silver"), new ArenaBet(2, 10, "gold") };

        public int EventsTimeoutSeconds { get; set; } = 20;
        public int SoloMatchPolls { get; set; } = 3;
        public string MinVersion { get; set; } = "0";
        public int PageSize { get; set; } = 20;

        /// <summary>Reads --port, --battle-host, --battle-port, --resources and --rating-week (seconds).</summary>
        public static ServerSettings FromArgs(string[] args)
        {
            var s = new ServerSettings { Port = 8080 };
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": s.Port = int.Parse(args[i + 1]); break;
                    case "--battle-host": s.BattleHost = args[i + 1]; break;
                    case "--battle-port": s.BattlePort = int.Parse(args[i + 1]); break;
                    case "--resources": s.Resources = args[i + 1]; break;
                    case "--rating-week": s.RatingWeekSeconds = int.Parse(args[i + 1]); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            return s;
        }
    }

    public sealed record GoldPack(string Id, string ExtId, string Name, string Price, string Amount);
    public sealed record GameEntry(string Id, string Name);
    public sealed record BetEntry(string Id, string Name, bool Custom, bool Active, int Value, string Currency);
    public sealed record ArenaBet(int Id, int Value, string Currency);
}
