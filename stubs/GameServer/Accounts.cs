// Stand-in for the game's web server: the accounts, the state kept in memory, and the prices read from the game's data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace GameServerStub
{
    internal sealed class Hero
    {
        public string Type;
        public int Exp;
        public int Avatar = 1;
        public int Aura;
        public int Rating;
    }

    internal sealed class Account
    {
        public string Uid, Identity, Nickname, Provider = "direct", Character, ApplicationId, Weapon, Login, Password, Token;
        public bool Online, InBattle;
        public int Silver, Gold, Rating, Collected, Fragments, Wins, Fights, Streak;
        public int Chapter = 1, Ladder = 1, Place = 1, Tries;
        public DateTime DailyTaken = DateTime.MinValue;
        public readonly List<Hero> Heroes = new List<Hero>();
        public readonly List<int> Items = new List<int>(), Active = new List<int>(), Unlocked = new List<int>();
        public readonly List<string> Tutorials = new List<string>();
        /// <summary>Rating-week awards not yet taken: brutal characters to challenge, best-gear items to unlock.</summary>
        public readonly List<string> BrutalAwards = new List<string>();
        public readonly List<int> GearAwards = new List<int>();
        public readonly List<Revenge> Revenges = new List<Revenge>();
        public readonly List<JsonObject> Weapons = new List<JsonObject>();
        public readonly List<JsonObject> Events = new List<JsonObject>();
        public int EventNum;
        public TaskCompletionSource Signal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

        public Hero Hero(string type)
        {
            return Heroes.Find(h => h.Type == type);
        }

        /// <summary>The fighter this account last used, or its first.</summary>
        public Hero Main()
        {
            return Hero(Character) ?? Heroes.FirstOrDefault();
        }
    }

    /// <summary>An async PvP fight: the attacker and an opponent, a real account (Target) or a generated one.</summary>
    internal sealed class Fight
    {
        public string Id, Character, Requested, OppNick, OppType;
        public Account Attacker, Target;
        public int OppLevel, OppExp, OppAvatar, OppAura, OppRating, OppSilver, Bet;
        public List<int> OppItems = new List<int>();
        public bool OppScroll, Brutal, Started, Finished;
    }

    /// <summary>A fight lost by the account that holds it, offered back as revenge.</summary>
    internal sealed class Revenge
    {
        public string FightId, Character, Time;
        public Account Attacker;
        public int Rating, Silver, Exp;
        public bool Scroll;
    }

    /// <summary>Everything the server keeps, and what several methods share.</summary>
    internal sealed class World
    {
        public static readonly string[] Types = { "TigerBlue", "TigerRed", "Pantera", "Panda", "Bull", "Monkey", "Kangaroo", "Wolf", "Dragon", "Bat", "DragonRed", "Bear", "Eagle" };
        public readonly ServerSettings S;
        public readonly GameData Data;
        public readonly Random Rnd = new Random();
        public readonly List<Account> Accounts = new List<Account>();
        public readonly Dictionary<string, Fight> Fights = new Dictionary<string, Fight>();
        public readonly Dictionary<string, (Account Acc, string Character)> Ladder = new Dictionary<string, (Account, string)>();
        public DateTime WeekStart = DateTime.UtcNow;

        public World(ServerSettings settings, GameData data)
        {
            S = settings;
            Data = data;
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static ApiError AuthFailure()
        {
            return new ApiError("api.authenticationFailure", "", "unknown identity");
        }

        public Account Auth(JsonObject p)
        {
            string identity = J.Str(p, "identity");
            return string.IsNullOrEmpty(identity) ? null : Accounts.Find(a => a.Identity == identity && a.Online);
        }

        public Account ByUid(string uid)
        {
            return Accounts.Find(a => a.Uid == uid) ?? Accounts.Find(a => a.Identity == uid && uid != null);
        }

        public void CheckNickname(string nickname)
        {
            if (string.IsNullOrEmpty(nickname) || nickname.Length > S.NicknameMaxLength)
            {
                throw new ApiError("user.wrongNickname", "102", "USER NICKNAME LENGHT IS WRONG");
            }
        }

        public Account Register(string nickname)
        {
            CheckNickname(nickname);
            string uid;
            do
            {
                uid = Rnd.Next(100000000, 1000000000).ToString(CultureInfo.InvariantCulture);
            }
            while (ByUid(uid) != null);
            var acc = new Account
            {
                Uid = uid, Identity = NewId(), Nickname = nickname, Online = true, Character = S.StartCharacter,
                Silver = S.StartSilver, Gold = S.StartGold, Rating = S.StartRating, Tries = S.LadderTries,
            };
            acc.Heroes.Add(new Hero { Type = S.StartCharacter, Rating = S.StartRating });
            Accounts.Add(acc);
            return acc;
        }

        public Hero OwnHero(Account acc, string type)
        {
            return acc.Hero(type) ?? throw new ApiError("character.notOwned", "", "the account has no " + type);
        }

        public static string CheckType(string type)
        {
            return Array.IndexOf(Types, type) >= 0 ? type : throw new ApiError("character.unknown", "", "no character type " + type);
        }

        public void Pay(Account acc, string currency, int amount)
        {
            bool gold = string.Equals(currency, "gold", StringComparison.OrdinalIgnoreCase);
            if (amount < 0 || (gold ? acc.Gold : acc.Silver) < amount)
            {
                throw new ApiError("shop.notEnoughMoney", "", "not enough " + (gold ? "gold" : "silver"));
            }
            if (gold)
            {
                acc.Gold -= amount;
            }
            else
            {
                acc.Silver -= amount;
            }
        }

        public void AddFragment(Account acc)
        {
            if (++acc.Fragments >= S.FragmentsPerScroll)
            {
                acc.Fragments = 0;
                acc.Collected++;
            }
        }

        public bool DailyReady(Account acc)
        {
            return DateTime.UtcNow - acc.DailyTaken >= TimeSpan.FromDays(1);
        }

        /// <summary>Queues a long-poll event for the account and wakes its waiting poll.</summary>
        public void Push(Account acc, string type, JsonObject ev)
        {
            ev["type"] = type;
            ev["num"] = ++acc.EventNum;
            acc.Events.Add(ev);
            var signal = acc.Signal;
            acc.Signal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            signal.TrySetResult();
        }

        public bool VersionOk(string version)
        {
            int[] have = Parts(version), min = Parts(S.MinVersion);
            for (int i = 0; i < Math.Max(have.Length, min.Length); i++)
            {
                int a = i < have.Length ? have[i] : 0, b = i < min.Length ? min[i] : 0;
                if (a != b)
                {
                    return a > b;
                }
            }
            return true;
        }

        private static int[] Parts(string version)
        {
            return (version ?? "").Split('.').Select(x => int.TryParse(x, out int n) ? n : 0).ToArray();
        }

        public int Level(Hero hero)
        {
            return Data.Level(hero.Type, hero.Exp, S.ExpPerLevel);
        }

        /// <summary>MONEY as the shop results give it: scroll is the number of collected scrolls.</summary>
        public static JsonObject Money(Account acc, bool fragments = false)
        {
            return new JsonObject { ["silver"] = acc.Silver, ["gold"] = acc.Gold, ["scroll"] = fragments ? acc.Fragments : acc.Collected };
        }

        /// <summary>Accounts by rating, best first.</summary>
        public List<Account> Ranked()
        {
            return Accounts.OrderByDescending(a => a.Rating).ThenBy(a => a.Nickname, StringComparer.Ordinal).ToList();
        }

        /// <summary>DSGlobalRating: the top three places carry an award.</summary>
        public JsonObject Global(Account acc, int place, string character)
        {
            return new JsonObject
            {
                ["place"] = place, ["nickname"] = acc.Nickname, ["character"] = character, ["image"] = "",
                ["award"] = new JsonObject { ["silver"] = place >= 1 && place <= 3 ? (4 - place) * S.RatingAwardSilver : 0, ["scroll"] = place == 1 ? 1 : 0 },
            };
        }

        public JsonArray GlobalList()
        {
            var ranked = Ranked();
            return J.Arr(ranked.Select((a, i) => Global(a, i + 1, a.Main()?.Type ?? S.StartCharacter)));
        }

        /// <summary>Seconds to the end of the rating week.</summary>
        public int WeekLeft()
        {
            return (int)Math.Ceiling((WeekStart.AddSeconds(S.RatingWeekSeconds) - DateTime.UtcNow).TotalSeconds);
        }

        /// <summary>The brutal list: accounts by win streak, best first.</summary>
        public List<Account> Brutal()
        {
            return Accounts.OrderByDescending(a => a.Streak).ThenBy(a => a.Nickname, StringComparer.Ordinal).ToList();
        }

        /// <summary>The best-gear list: accounts by items owned, most first.</summary>
        public List<Account> BestGear()
        {
            return Accounts.OrderByDescending(a => a.Items.Count).ThenBy(a => a.Nickname, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// Once the week has run out, its standings close: the first places of the brutal and best-gear lists with a streak or power
        /// above zero get the awards the settings give them (taken by awards/challenge and awards/unlock), and a new week starts
        /// with no win streaks.
        /// </summary>
        public void CloseWeek()
        {
            if (WeekLeft() > 0)
            {
                return;
            }
            var brutal = Brutal();
            for (int i = 0; i < brutal.Count && i < S.BrutalAwards.Count && brutal[i].Streak > 0; i++)
            {
                brutal[i].BrutalAwards.AddRange(new[] { S.BrutalAwards[i] }.Except(brutal[i].BrutalAwards));
            }
            var gear = BestGear();
            for (int i = 0; i < gear.Count && i < S.BestGearAwards.Count && gear[i].Items.Count > 0; i++)
            {
                gear[i].GearAwards.AddRange(S.BestGearAwards[i].Except(gear[i].GearAwards));
            }
            Accounts.ForEach(a => a.Streak = 0);
            WeekStart = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// Prices and levels from the game's own data files (Configurations/Items, Avatars, Aura, Levels, Single, with .xml,
    /// .txt or no extension); what a file or entry lacks falls back to the settings, except an item's prices.
    /// </summary>
    internal sealed class GameData
    {
        public readonly Dictionary<int, Dictionary<string, int>> ItemPrices = new Dictionary<int, Dictionary<string, int>>();
        public readonly Dictionary<string, List<Dictionary<string, int>>> Avatars = new Dictionary<string, List<Dictionary<string, int>>>();
        public readonly Dictionary<string, List<Dictionary<string, int>>> Auras = new Dictionary<string, List<Dictionary<string, int>>>();
        public readonly Dictionary<string, List<float>> Levels = new Dictionary<string, List<float>>();
        public readonly List<List<int>> Book = new List<List<int>>();
        /// <summary>The opponent of each ladder's last step, by (chapter, ladder): the character its win gives.</summary>
        public readonly Dictionary<(int, int), string> Prizes = new Dictionary<(int, int), string>();

        public static GameData Load(ServerSettings settings)
        {
            var data = new GameData();
            string dir = settings.Resources ?? FindResources();
            if (dir == null)
            {
                return data;
            }
            var items = Read(dir, "Items")?.Descendants("items").FirstOrDefault();
            if (items != null)
            {
                foreach (var item in items.Elements().Where(e => e.Attribute("id") != null))
                {
                    var prices = item.Element("Prices");
                    data.ItemPrices[int.Parse((string)item.Attribute("id"))] = prices == null ? new Dictionary<string, int>() : Pairs(prices);
                }
            }
            ReadSequences(Read(dir, "Avatars"), "Avatars", data.Avatars);
            ReadSequences(Read(dir, "Aura"), "Auras", data.Auras);
            foreach (var levels in Read(dir, "Levels")?.Descendants("levels") ?? Enumerable.Empty<XElement>())
            {
                data.Levels[(string)levels.Attribute("character")] = levels.Elements().OrderBy(l => (int)l.Attribute("number"))
                    .Select(l => float.Parse((string)l.Attribute("experienceMax"), CultureInfo.InvariantCulture)).ToList();
            }
            var book = Read(dir, "Single")?.Descendants("Book").FirstOrDefault();
            foreach (var chapter in book?.Elements() ?? Enumerable.Empty<XElement>())
            {
                data.Book.Add(chapter.Elements().Select(ladder => ladder.Elements().Count()).ToList());
                int index = 0;
                foreach (var ladder in chapter.Elements())
                {
                    data.Prizes[(data.Book.Count, ++index)] = (string)ladder.Elements().LastOrDefault()?.Element("Opponent")?.Attribute("character");
                }
            }
            return data;
        }

        private static string FindResources()
        {
            for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "src", "Resources");
                if (Directory.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }

        private static XDocument Read(string dir, string name)
        {
            foreach (string ext in new[] { ".xml", ".txt", "" })
            {
                string path = Path.Combine(dir, "Configurations", name + ext);
                if (File.Exists(path))
                {
                    try
                    {
                        return XDocument.Parse(File.ReadAllText(path));
                    }
                    catch (System.Xml.XmlException)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>Children {type, value} as type (lower case) → value.</summary>
        private static Dictionary<string, int> Pairs(XElement parent)
        {
            var pairs = new Dictionary<string, int>();
            foreach (var e in parent.Elements().Where(e => e.Attribute("type") != null && e.Attribute("value") != null))
            {
                pairs[((string)e.Attribute("type")).ToLowerInvariant()] = (int)double.Parse((string)e.Attribute("value"), CultureInfo.InvariantCulture);
            }
            return pairs;
        }

        /// <summary>Avatars/Auras per character, in file order (the client indexes them so), each with its Requirements.</summary>
        private static void ReadSequences(XDocument doc, string element, Dictionary<string, List<Dictionary<string, int>>> into)
        {
            foreach (var seq in doc?.Descendants(element) ?? Enumerable.Empty<XElement>())
            {
                into[(string)seq.Attribute("character")] = seq.Elements()
                    .Select(e => e.Element("Requirements") == null ? new Dictionary<string, int>() : Pairs(e.Element("Requirements"))).ToList();
            }
        }

        public int Level(string type, int exp, int expPerLevel)
        {
            List<float> maxima;
            if (!Levels.TryGetValue(type, out maxima) || maxima.Count == 0)
            {
                return 1 + exp / Math.Max(1, expPerLevel);
            }
            int i = maxima.FindIndex(max => exp <= max);
            return i < 0 ? maxima.Count : i + 1;
        }

        /// <summary>The price of an item in the currency asked for, as the data file gives it; none there refuses the sale.</summary>
        public int ItemPrice(int id, string currency)
        {
            Dictionary<string, int> prices;
            if (!ItemPrices.TryGetValue(id, out prices))
            {
                throw new ApiError("shop.unknownItem", "", "no item " + id);
            }
            if (!prices.TryGetValue(currency, out int price))
            {
                throw new ApiError("shop.noPrice", "", "item " + id + " has no " + currency + " price");
            }
            return price;
        }

        /// <summary>
        /// The cost of an avatar or aura at a position: gold if its Requirements give gold, else silver, as the client checks.
        /// Null when the data lists the character and the position is past its end.
        /// </summary>
        public (string Currency, int Value)? Cost(Dictionary<string, List<Dictionary<string, int>>> table, string type, int index, ServerSettings s, bool silverFirst = false)
        {
            List<Dictionary<string, int>> seq;
            if (!table.TryGetValue(type, out seq))
            {
                return ("silver", s.DefaultSilverPrice);
            }
            if (index < 0 || index >= seq.Count)
            {
                return null;
            }
            var req = seq[index];
            foreach (string currency in silverFirst ? new[] { "silver", "gold" } : new[] { "gold", "silver" })
            {
                if (req.TryGetValue(currency, out int value))
                {
                    return (currency, value);
                }
            }
            return ("silver", 0);
        }

        /// <summary>Steps in a ladder of a chapter (1-based), or 0 past the end.</summary>
        public int Steps(int chapter, int ladder, ServerSettings s)
        {
            if (Book.Count == 0)
            {
                return chapter <= s.LadderChapters && ladder <= s.LadderLadders ? s.LadderSteps : 0;
            }
            return chapter <= Book.Count && ladder <= Book[chapter - 1].Count ? Book[chapter - 1][ladder - 1] : 0;
        }
    }
}
