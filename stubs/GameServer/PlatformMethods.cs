// Stand-in for the game's web server: the platform's methods (W32–W89): friends, matching, battles, duels, arena, configurations, the old account API, purchases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    internal sealed class PlatformMethods
    {
        private readonly World _w;
        private readonly ServerSettings _s;
        private readonly List<Friendship> _friends = new List<Friendship>();
        private readonly Dictionary<Account, Entry> _matching = new Dictionary<Account, Entry>();
        private readonly Dictionary<string, Invite> _invites = new Dictionary<string, Invite>();
        private readonly Dictionary<string, Battle> _battles = new Dictionary<string, Battle>();
        private readonly List<Duel> _duels = new List<Duel>();
        private readonly Dictionary<int, Room> _arenas = new Dictionary<int, Room>();
        private readonly Dictionary<string, Order> _orders = new Dictionary<string, Order>();
        private int _arenaNum;

        public PlatformMethods(GameServer server)
        {
            _w = server.World;
            _s = server.Settings;
            const string friends = "/api/v1/friends", duel = "/api/v1/duel", arena = "/api/v1/arena", users = "/api/v1/users", items = "/api/v1/items", purchase = "/api/v1/purchase";
            server.On(friends, "createFriendship", CreateFriendship);
            server.On(friends, "getFriendshipList", c =>
            {
                // The game always sends the state's default value and reads every state from one list.
                var list = _friends.Where(f => f.From == c.Acc || f.To == c.Acc);
                return new JsonObject
                {
                    ["friends"] = J.Arr(list.Select(f => new JsonObject
                    {
                        ["id"] = f.Other(c.Acc).Uid, ["nickname"] = f.Other(c.Acc).Nickname, ["online"] = f.Other(c.Acc).Online,
                        ["battle"] = f.Other(c.Acc).InBattle, ["state"] = f.StateFor(c.Acc),
                    })),
                };
            });
            server.On(friends, "approveFriendship", c => ChangeFriendship(c, f => !f.Approved && f.To == c.Acc, "friendApproved", true));
            server.On(friends, "rejectFriendship", c => ChangeFriendship(c, f => !f.Approved && f.To == c.Acc, "friendRejected", false));
            server.On(friends, "removeFriendship", c => ChangeFriendship(c, f => true, "friendRemoved", false));
            server.On(friends, "cancelFriendship", c => ChangeFriendship(c, f => !f.Approved && f.From == c.Acc, "friendRemoved", false));
            server.On(friends, "searchFriendship", c =>
            {
                string name = J.Str(c.P, "friend") ?? "";
                var others = _w.Accounts.Where(a => a != c.Acc).ToList();
                var found = others.Find(a => string.Equals(a.Nickname, name, StringComparison.OrdinalIgnoreCase))
                    ?? others.Find(a => name.Length > 0 && a.Nickname.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    ?? throw new ApiError("friends.userNotFound", "", "no player " + name);
                return new JsonObject { ["friendId"] = found.Uid, ["friendName"] = found.Nickname };
            });

            server.On("matcher", "enterMatching", c =>
            {
                var entry = _matching[c.Acc] = new Entry
                {
                    Acc = c.Acc, Code = J.Str(c.P, "code") ?? "", BetId = J.Str(c.P, "betId"), GameId = J.Str(c.P, "gameId"),
                };
                return Mr(entry);
            });
            server.On("matcher", "checkStatus", CheckStatus);
            server.On("matcher", "leaveMatching", c =>
            {
                _matching.Remove(c.Acc);
                return new JsonObject { ["status"] = "none" };
            });
            server.On("matcher", "getBattleResult", c =>
            {
                var battle = _battles.GetValueOrDefault(J.Str(c.P, "battleId") ?? "");
                return battle?.Result == null
                    ? new JsonObject { ["status"] = "notFound" }
                    : new JsonObject { ["status"] = "ok", ["battleResult"] = battle.Result.DeepClone() };
            });
            server.On("matcher", "inviteFriend", InviteFriend);
            server.On("matcher", "accept", c =>
            {
                var invite = FindInvite(c);
                if (invite.To != c.Acc)
                {
                    throw new ApiError("matching.inviteNotFound", "", "the invitation is not for this player");
                }
                _matching[c.Acc] = new Entry { Acc = c.Acc, Code = invite.Code, GameId = invite.GameId, BetId = invite.BetId };
                return Bidding(c, invite);
            });
            server.On("matcher", "decline", c =>
            {
                var invite = FindInvite(c);
                var other = invite.Other(c.Acc);
                _invites.Remove(invite.Code);
                _matching.Remove(c.Acc);
                if (_matching.TryGetValue(other, out var entry) && entry.Code == invite.Code)
                {
                    _matching.Remove(other);
                }
                _w.Push(other, "friendBattleDecline", new JsonObject { ["code"] = invite.Code, ["fromId"] = c.Acc.Uid });
                return new JsonObject { ["code"] = invite.Code, ["status"] = "none" };
            });
            server.On("matcher", "bid", c =>
            {
                var invite = FindInvite(c);
                invite.Bid = J.Int(c.P, "betValue");
                invite.Bidding = true;
                invite.Ready.Clear();
                invite.Ready.Add(c.Acc);
                return Bidding(c, invite);
            });
            server.On("matcher", "approve", c =>
            {
                var invite = FindInvite(c);
                invite.Ready.Add(c.Acc);
                invite.Bidding = invite.Ready.Count < 2;
                return Bidding(c, invite);
            });
            foreach (string reopen in new[] { "disprove", "offerBid" })
            {
                server.On("matcher", reopen, c =>
                {
                    var invite = FindInvite(c);
                    invite.Ready.Clear();
                    invite.Bidding = true;
                    return Bidding(c, invite);
                });
            }

            server.On("battle", "serverStarted", c =>
            {
                var battle = GetBattle(J.Str(c.P, "battleId"));
                var conn = c.P["connData"] as JsonObject;
                battle.Host = J.Str(conn, "host") ?? battle.Host;
                battle.Port = conn?["port"] != null ? J.Int(conn, "port") : battle.Port;
                battle.Map = J.Str(conn, "map") ?? battle.Map;
                return new JsonObject();
            }, true);
            server.On("battle", "battleFinished", c =>
            {
                var result = c.P["result"] as JsonObject;
                var battle = GetBattle(J.Str(c.P, "battleId") ?? J.Str(result, "battleId"));
                string winner = J.Str(result, "winnerId"), loser = J.Str(result, "loserId");
                battle.Result = new JsonObject
                {
                    ["winnerId"] = winner, ["winnerName"] = _w.ByUid(winner)?.Nickname ?? "", ["loserId"] = loser, ["draw"] = J.Bool(result, "draw"),
                    ["loserName"] = _w.ByUid(loser)?.Nickname ?? "",
                };
                battle.Players.ForEach(p => p.InBattle = false);
                return new JsonObject();
            }, true);
            server.On("/api/v1/internal", "battleTraining", c => new JsonObject(), true);
            server.On("/api/v1/internal", "registerApplicationId", c =>
            {
                c.Acc.ApplicationId = J.Str(c.P, "applicationId");
                return new JsonObject();
            });

            server.On(duel, "sendDuelRequest", c =>
            {
                var d = new Duel
                {
                    Id = World.NewId(), From = c.Acc, BetId = J.Str(c.P, "betId"), ScheduledAt = J.Str(c.P, "scheduledAt") ?? "",
                    ValidTill = DateTime.UtcNow.AddHours(_s.DuelPeriod).ToString("yyyy-MM-dd HH:mm:ss"),
                };
                _duels.Add(d);
                return new JsonObject { ["duelId"] = d.Id, ["friendName"] = "", ["message"] = "duel request sent" };
            });
            server.On(duel, "getDuelList", c => new JsonObject
            {
                ["duels"] = DuelPage(c, _duels.Where(d => d.Has(c.Acc) && !d.Read.Contains(c.Acc))),
                ["hasDuelRequest"] = J.Arr(_duels.Where(d => d.To == null && d.From != c.Acc).Select(d => d.Json(c.Acc))),
            });
            server.On(duel, "getAcceptedDuelList", c => new JsonObject { ["duels"] = DuelPage(c, _duels.Where(d => d.Has(c.Acc) && d.To != null && !d.Read.Contains(c.Acc))) });
            server.On(duel, "acceptDuel", c =>
            {
                var d = FindDuel(c, x => x.To == null && x.From != c.Acc);
                d.To = c.Acc;
                _w.Push(d.From, "timeForDuel", new JsonObject { ["duelId"] = d.Id, ["fromNick"] = c.Acc.Nickname, ["timeLeft"] = d.ScheduledAt, ["betId"] = d.BetId });
                return new JsonObject { ["duelId"] = d.Id, ["message"] = "duel accepted" };
            });
            server.On(duel, "readyForDuel", c =>
            {
                var d = FindDuel(c, x => x.Has(c.Acc));
                if (d.To != null && J.Bool(c.P, "ready"))
                {
                    d.Ready.Add(c.Acc);
                }
                else
                {
                    d.Ready.Remove(c.Acc);
                }
                if (d.Ready.Count == 2 && d.BattleId == null)
                {
                    var battle = NewBattle(d.From, d.To);
                    d.BattleId = battle.Id;
                    Started(battle, "duelStarted", new JsonObject());
                }
                return new JsonObject { ["accept"] = d.Ready.Contains(c.Acc) };
            });
            server.On(duel, "readDuelLoss", c =>
            {
                FindDuel(c, x => x.Has(c.Acc)).Read.Add(c.Acc);
                return new JsonObject();
            });
            server.On(duel, "cancelDuel", c =>
            {
                var d = FindDuel(c, x => x.Has(c.Acc));
                _duels.Remove(d);
                var other = d.From == c.Acc ? d.To : d.From;
                if (other != null)
                {
                    _w.Push(other, "duelResult", new JsonObject { ["duelId"] = d.Id, ["cancel"] = true, ["betId"] = d.BetId, ["scheduledAt"] = d.ScheduledAt });
                }
                return new JsonObject { ["duelId"] = d.Id, ["message"] = "duel cancelled" };
            });
            server.On(duel, "getDuelsSettings", c => new JsonObject { ["bets"] = Bets(), ["period"] = _s.DuelPeriod });
            server.On("/api/v1/games", "getBetConfiguration", c => new JsonObject { ["bets"] = Bets() });
            server.On("/api/v1/games", "getGamesList", c => new JsonObject
            {
                ["games"] = J.Arr(_s.Games.Select(g => new JsonObject { ["gameId"] = g.Id, ["gameName"] = g.Name })),
            });
            server.On("/api/v1/exchanges", "getExchangeRate", c => new JsonObject { ["rate"] = _s.ExchangeRate });

            server.On("/api/v1/ratings", "getRating", GetRating);
            server.On("/api/v1/sessions", "checkVersion", c => _w.VersionOk(J.Str(c.P, "version"))
                ? new JsonObject()
                : throw new ApiError("sessions.updateRequired", "", "version " + J.Str(c.P, "version") + " is below " + _s.MinVersion), true);

            server.On(arena, "getParameters", c => new JsonObject
            {
                ["bets"] = J.Arr(_s.ArenaBets.Select(b => new JsonObject { ["id"] = b.Id, ["value"] = b.Value, ["currency"] = b.Currency })),
            });
            server.On(arena, "create", c =>
            {
                int bet = J.Int(c.P, "betId");
                if (!_s.ArenaBets.Any(b => b.Id == bet))
                {
                    throw new ApiError("arena.unknownBet", "", "no bet " + bet);
                }
                var room = new Room { Id = ++_arenaNum, Owner = c.Acc, BetId = bet, WeaponGroupId = J.Int(c.P, "weaponGroupId"), Hp = J.Int(c.P, "arenaHp") };
                room.Players.Add(c.Acc);
                _arenas[room.Id] = room;
                return new JsonObject { ["arenaId"] = room.Id };
            });
            server.On(arena, "getList", c =>
            {
                string currency = J.Str(c.P, "currency") ?? "";
                var rooms = _arenas.Values.Where(r => !r.Started).Select(r => (Room: r, Bet: _s.ArenaBets.First(b => b.Id == r.BetId)))
                    .Where(x => currency.Length == 0 || string.Equals(x.Bet.Currency, currency, StringComparison.OrdinalIgnoreCase));
                return new JsonObject
                {
                    ["arenas"] = J.Arr(rooms.Select(x => new JsonObject
                    {
                        ["arenaId"] = x.Room.Id, ["ownerId"] = x.Room.Owner.Uid, ["ownerName"] = x.Room.Owner.Nickname, ["weaponGroupId"] = x.Room.WeaponGroupId,
                        ["betId"] = x.Bet.Id, ["betValue"] = x.Bet.Value, ["currency"] = x.Bet.Currency, ["arenaHp"] = x.Room.Hp, ["players"] = x.Room.Players.Count,
                    })),
                };
            });
            server.On(arena, "accept", c =>
            {
                var room = FindRoom(c, r => !r.Started && (r.Players.Contains(c.Acc) || r.Players.Count < 2));
                if (!room.Players.Contains(c.Acc))
                {
                    room.Players.Add(c.Acc);
                    room.Players.ForEach(p => _w.Push(p, "startArenaBattle", new JsonObject { ["arenaId"] = room.Id, ["weaponGroupId"] = room.WeaponGroupId }));
                }
                return new JsonObject { ["arenaId"] = room.Id };
            });
            server.On(arena, "ready", c =>
            {
                var room = FindRoom(c, r => r.Players.Contains(c.Acc));
                if (J.Bool(c.P, "ready"))
                {
                    room.Ready.Add(c.Acc);
                }
                else
                {
                    room.Ready.Remove(c.Acc);
                }
                if (!room.Started && room.Players.Count == 2 && room.Ready.Count == 2)
                {
                    room.Started = true;
                    Started(NewBattle(room.Players.ToArray()), "arenaStarted", new JsonObject { ["arenaId"] = room.Id });
                }
                return new JsonObject { ["arenaId"] = room.Id };
            });
            server.On(arena, "close", c => CloseRoom(FindRoom(c, r => r.Owner == c.Acc), c.Acc));
            server.On(arena, "exit", c =>
            {
                var room = FindRoom(c, r => r.Players.Contains(c.Acc));
                if (room.Owner == c.Acc)
                {
                    return CloseRoom(room, c.Acc);
                }
                room.Players.Remove(c.Acc);
                room.Ready.Clear();
                return new JsonObject { ["arenaId"] = room.Id };
            });

            server.On(users, "registerLogin", RegisterLogin, true);
            server.On(users, "createAccount", c =>
            {
                if (J.Str(c.P, "pass") != J.Str(c.P, "confirmPass"))
                {
                    throw new ApiError("user.passwordMismatch", "", "the passwords differ");
                }
                var acc = _w.Register(J.Str(c.P, "nickname"));
                acc.Login = J.Str(c.P, "login");
                acc.Password = J.Str(c.P, "pass");
                return new JsonObject { ["identity"] = acc.Identity, ["refTimeLife"] = "0", ["currentTime"] = World.Now(), ["needConfirmByMail"] = "false" };
            }, true);
            server.On(users, "getAccount", c => new JsonObject
            {
                ["identity"] = c.Acc.Identity, ["id"] = c.Acc.Uid, ["nickname"] = c.Acc.Nickname, ["coins"] = c.Acc.Silver, ["caps"] = c.Acc.Collected, ["real"] = c.Acc.Gold,
                ["items "] = J.Arr(c.Acc.Items.Select(i => i.ToString())), ["activeItems"] = J.Arr(c.Acc.Active.Select(i => i.ToString())),
                ["weapons"] = J.Arr(c.Acc.Weapons.Select(x => x.DeepClone())),
                ["activeWeapons"] = J.Arr(c.Acc.Weapons.Where(x => J.Str(x, "weaponId") == c.Acc.Weapon).Select(x => x.DeepClone())),
            });
            server.On(users, "updateAccount", c =>
            {
                string nickname = J.Str(c.P, "nickname");
                _w.CheckNickname(nickname);
                c.Acc.Nickname = nickname;
                return new JsonObject();
            });
            server.On(items, "getShopItems", c => new JsonObject
            {
                ["items "] = J.Arr(_w.Data.ItemPrices.Keys.OrderBy(id => id).Select(id => new JsonObject
                {
                    ["itemId"] = id.ToString(), ["oneDaySilverPrice"] = ShopPrice(id, "oneDaySilver"), ["sevenDaysSilverPrice"] = ShopPrice(id, "sevenDaysSilver"),
                    ["sevenDaysGoldPrice"] = ShopPrice(id, "sevenDaysGold"), ["foreverGoldPrice"] = ShopPrice(id, "foreverGold"),
                })),
            });
            server.On(items, "buyItem", c =>
            {
                string type = J.Str(c.P, "purchaseType") ?? "";
                if (!int.TryParse(J.Str(c.P, "itemId"), out int id))
                {
                    throw new ApiError("shop.unknownItem", "", "no item");
                }
                _w.Pay(c.Acc, type.IndexOf("gold", StringComparison.OrdinalIgnoreCase) >= 0 ? "gold" : "silver", ShopPrice(id, type));
                if (!c.Acc.Items.Contains(id))
                {
                    c.Acc.Items.Add(id);
                }
                return new JsonObject { ["itemId"] = id.ToString() };
            });
            server.On(items, "changeItem", c =>
            {
                c.Acc.Active.Clear();
                c.Acc.Active.AddRange(J.Strs(c.P, "items").Select(x => int.TryParse(x, out int id) ? id : -1).Where(id => c.Acc.Items.Contains(id)).Distinct());
                return new JsonObject { ["items"] = J.Arr(c.Acc.Active.Select(i => i.ToString())) };
            });
            server.On(items, "changeWeapon", c =>
            {
                c.Acc.Weapon = J.Str(c.P, "weapon");
                return new JsonObject { ["weapon"] = c.Acc.Weapon };
            });
            server.On("/api/v1/exchanges", "exchange", c =>
            {
                int silver = J.Int(c.P, "silver");
                if (silver <= 0)
                {
                    throw new ApiError("shop.invalidValue", "", "nothing to exchange");
                }
                _w.Pay(c.Acc, "gold", (silver + _s.ExchangeRate - 1) / _s.ExchangeRate);
                c.Acc.Silver += silver;
                return new JsonObject { ["gold"] = c.Acc.Gold, ["silver"] = c.Acc.Silver };
            });
            server.On("/api/v1/singleplay", "notify", c =>
            {
                c.Acc.Silver += Math.Max(0, J.Int(c.P, "award"));
                foreach (var bag in (c.P["weapons"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                {
                    c.Acc.Weapons.RemoveAll(x => J.Str(x, "weaponId") == J.Str(bag, "weaponId"));
                    c.Acc.Weapons.Add(new JsonObject { ["battleCount"] = J.Int(bag, "battleCount"), ["weaponId"] = J.Str(bag, "weaponId") });
                }
                return new JsonObject();
            });

            server.On(purchase, "getCatalogue", c => new JsonObject
            {
                ["prods"] = J.Arr(_s.GoldPacks.Select(p => new JsonObject { ["id"] = p.Id, ["extId"] = p.ExtId, ["name"] = p.Name, ["price"] = p.Price, ["amount"] = p.Amount })),
            });
            server.On(purchase, "initPurchase", c =>
            {
                string prod = J.Str(c.P, "prod");
                var pack = _s.GoldPacks.Find(p => p.Id == prod || p.ExtId == prod) ?? throw new ApiError("order.unknownProduct", "", "no product " + prod);
                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                var order = new Order
                {
                    Id = World.NewId(), Acc = c.Acc, Prod = pack.Id, Name = pack.Name, Quant = int.Parse(pack.Amount), Begin = now, Last = now,
                    Attrs = (c.P["attrs"] as JsonObject)?.DeepClone() as JsonObject ?? new JsonObject(),
                };
                _orders[order.Id] = order;
                return order.Json();
            });
            server.On(purchase, "enrollPurchase", c =>
            {
                var order = OpenOrder(c);
                if (string.IsNullOrEmpty(J.Str(c.P, "originalJson")))
                {
                    throw new ApiError("order." + J.Str(c.P, "platf") + ".transactionInvalid", "", "the store has not paid order " + order.Id);
                }
                c.Acc.Gold += order.Quant;
                return order.Set(Order.Finished);
            });
            server.On(purchase, "cancel", c => OpenOrder(c).Set(Order.Cancelled));
            server.On(purchase, "validatePurchase", c =>
            {
                var order = OpenOrder(c);
                if (string.IsNullOrEmpty(J.Str(c.P["attrs"] as JsonObject, "receipt")))
                {
                    throw new ApiError((J.Str(c.P, "platf") ?? "") + ".invalid", "", "no receipt");
                }
                return order.Json();
            });
            server.On(purchase, "getOrders", c =>
            {
                var mine = _orders.Values.Where(o => o.Acc == c.Acc).ToList();
                var result = mine.Count > 0 ? mine[mine.Count - 1].Json() : new JsonObject();
                result["orders"] = J.Arr(mine.Select(o => o.Json()));
                return result;
            });
        }

        private JsonNode CreateFriendship(Call c)
        {
            var other = _w.ByUid(J.Str(c.P, "friendId")) ?? throw new ApiError("friends.userNotFound", "", "no player " + J.Str(c.P, "friendId"));
            if (other == c.Acc || _friends.Any(f => f.Has(c.Acc) && f.Has(other)))
            {
                throw new ApiError("friends.exists", "", "already a friend or requested");
            }
            _friends.Add(new Friendship { From = c.Acc, To = other });
            _w.Push(other, "friendInvite", new JsonObject { ["fromId"] = c.Acc.Uid, ["fromNick"] = c.Acc.Nickname });
            return new JsonObject { ["friendId"] = other.Uid, ["friendName"] = other.Nickname, ["message"] = "friend request sent" };
        }

        /// <summary>Approves (keeps) or drops the friendship with friendId that `allowed` accepts, and tells the other side.</summary>
        private JsonNode ChangeFriendship(Call c, Func<Friendship, bool> allowed, string eventType, bool approve)
        {
            string id = J.Str(c.P, "friendId");
            var f = _friends.Find(x => x.Has(c.Acc) && x.Other(c.Acc).Uid == id && allowed(x)) ?? throw new ApiError("friends.notFound", "", "no such friendship with " + id);
            if (approve)
            {
                f.Approved = true;
            }
            else
            {
                _friends.Remove(f);
            }
            _w.Push(f.Other(c.Acc), eventType, new JsonObject { ["fromId"] = c.Acc.Uid, ["fromNick"] = c.Acc.Nickname });
            return new JsonObject { ["friendId"] = id, ["message"] = eventType };
        }

        private JsonObject Mr(Entry e)
        {
            var mr = new JsonObject { ["code"] = e.Code, ["status"] = e.Status, ["clientData"] = "" };
            if (e.Battle != null)
            {
                mr["battleId"] = e.Battle.Id;
                mr["connData"] = e.Battle.Conn();
            }
            return mr;
        }

        /// <summary>
        /// "matching" until a second player waits for the same code, or the same game and bet ("starting"; alone after
        /// SoloMatchPolls polls), then "started" with the battle's connection data.
        /// </summary>
        private JsonNode CheckStatus(Call c)
        {
            if (!_matching.TryGetValue(c.Acc, out var entry))
            {
                return new JsonObject { ["status"] = "none" };
            }
            if (entry.Status == "matching")
            {
                var partner = _matching.Values.FirstOrDefault(e => e != entry && e.Status == "matching" && e.Code == entry.Code
                    && (entry.Code.Length > 0 || (e.GameId == entry.GameId && e.BetId == entry.BetId)));
                if (partner != null || (entry.Code.Length == 0 && ++entry.Polls >= _s.SoloMatchPolls))
                {
                    var battle = partner == null ? NewBattle(c.Acc) : NewBattle(c.Acc, partner.Acc);
                    foreach (var e in partner == null ? new[] { entry } : new[] { entry, partner })
                    {
                        e.Status = "starting";
                        e.Battle = battle;
                    }
                }
            }
            else if (entry.Status == "starting")
            {
                entry.Status = "started";
                c.Acc.InBattle = true;
                _matching.Remove(c.Acc);
                _invites.Remove(entry.Code);
            }
            return Mr(entry);
        }

        private Battle NewBattle(params Account[] players)
        {
            var battle = new Battle { Id = World.NewId(), Host = _s.BattleHost, Port = _s.BattlePort, Map = _s.BattleMap };
            battle.Players.AddRange(players);
            _battles[battle.Id] = battle;
            return battle;
        }

        private Battle GetBattle(string id)
        {
            id = id ?? "";
            if (!_battles.TryGetValue(id, out var battle))
            {
                _battles[id] = battle = new Battle { Id = id, Host = _s.BattleHost, Port = _s.BattlePort, Map = _s.BattleMap };
            }
            return battle;
        }

        /// <summary>Tells each player a battle started: its id and where to connect.</summary>
        private void Started(Battle battle, string eventType, JsonObject ev)
        {
            foreach (var player in battle.Players)
            {
                player.InBattle = true;
                var copy = (JsonObject)ev.DeepClone();
                copy["battleId"] = battle.Id;
                copy["connData"] = battle.Conn();
                _w.Push(player, eventType, copy);
            }
        }

        private JsonNode InviteFriend(Call c)
        {
            var friend = _w.ByUid(J.Str(c.P, "friendId")) ?? throw new ApiError("friends.userNotFound", "", "no player " + J.Str(c.P, "friendId"));
            var invite = new Invite
            {
                Code = World.NewId().Substring(0, 8), From = c.Acc, To = friend, GameId = J.Str(c.P, "gameId"), BetId = J.Str(c.P, "betId"), Bid = J.Int(c.P, "betValue"),
            };
            _invites[invite.Code] = invite;
            _matching[c.Acc] = new Entry { Acc = c.Acc, Code = invite.Code, GameId = invite.GameId, BetId = invite.BetId };
            _w.Push(friend, "friendBattleInvitation", new JsonObject { ["from"] = c.Acc.Uid, ["fromId"] = c.Acc.Uid, ["fromNick"] = c.Acc.Nickname, ["code"] = invite.Code });
            return new JsonObject { ["code"] = invite.Code };
        }

        private Invite FindInvite(Call c)
        {
            string code = J.Str(c.P, "code") ?? "";
            var invite = _invites.GetValueOrDefault(code);
            return invite != null && (invite.From == c.Acc || invite.To == c.Acc) ? invite : throw new ApiError("matching.inviteNotFound", "", "no invitation " + code);
        }

        /// <summary>Answers the bidding state as the caller sees it and sends it, as the other side sees it, to the other side.</summary>
        private JsonNode Bidding(Call c, Invite invite)
        {
            var other = invite.Other(c.Acc);
            _w.Push(other, "friendBattleEvent", new JsonObject { ["fromId"] = c.Acc.Uid, ["code"] = invite.Code, ["state"] = invite.State(other) });
            return new JsonObject { ["state"] = invite.State(c.Acc) };
        }

        private JsonArray DuelPage(Call c, IEnumerable<Duel> duels)
        {
            int page = Math.Max(1, J.Int(c.P, "page"));
            return J.Arr(duels.Skip((page - 1) * _s.PageSize).Take(_s.PageSize).Select(d => d.Json(c.Acc)));
        }

        private Duel FindDuel(Call c, Func<Duel, bool> allowed)
        {
            string id = J.Str(c.P, "duelId");
            return _duels.Find(d => d.Id == id && allowed(d)) ?? throw new ApiError("duels.notFound", "", "no duel " + id);
        }

        private JsonArray Bets()
        {
            return J.Arr(_s.Bets.Select(b => new JsonObject
            {
                ["betId"] = b.Id, ["betName"] = b.Name, ["betCustom"] = b.Custom, ["isActive"] = b.Active, ["betValue"] = b.Value, ["betMoneyType"] = b.Currency,
            }));
        }

        private JsonNode GetRating(Call c)
        {
            var ranked = _w.Accounts.OrderByDescending(a => a.Wins).ThenBy(a => a.Nickname, StringComparer.Ordinal).ToList();
            return new JsonObject
            {
                ["publicRating"] = J.Arr(ranked.Select(a =>
                {
                    var entry = new JsonObject { ["userId"] = a.Uid, ["userName"] = a.Nickname, ["winCount"] = a.Wins };
                    var f = _friends.Find(x => x.Has(c.Acc) && x.Has(a) && a != c.Acc);
                    if (f != null)
                    {
                        entry["friendStatus"] = f.StateFor(c.Acc);
                    }
                    return entry;
                })),
                ["privateRating"] = new JsonObject { ["winCount"] = c.Acc.Wins, ["place"] = ranked.IndexOf(c.Acc) + 1 },
                ["period"] = J.Str(c.P, "period"),
            };
        }

        private Room FindRoom(Call c, Func<Room, bool> allowed)
        {
            int id = J.Int(c.P, "arenaId");
            var room = _arenas.GetValueOrDefault(id);
            return room != null && allowed(room) ? room : throw new ApiError("arena.notFound", "", "no arena " + id);
        }

        private JsonNode CloseRoom(Room room, Account by)
        {
            _arenas.Remove(room.Id);
            room.Players.Where(p => p != by).ToList().ForEach(p => _w.Push(p, "arenaClosed", new JsonObject { ["arenaId"] = room.Id }));
            return new JsonObject { ["arenaId"] = room.Id };
        }

        /// <summary>Logs in by login and password (a wrong pair is refused) or by uid, or registers by nickname; a player with neither gets a made-up nickname and required_nickname.</summary>
        private JsonNode RegisterLogin(Call c)
        {
            string uid = J.Str(c.P, "uid"), nickname = J.Str(c.P, "nickname"), login = J.Str(c.P, "login");
            var acc = string.IsNullOrEmpty(uid) ? null : _w.ByUid(uid);
            if (!string.IsNullOrEmpty(login))
            {
                acc = _w.Accounts.Find(a => a.Login == login && a.Password == J.Str(c.P, "pass")) ?? throw new ApiError("user.wrongLogin", "", "wrong login or password");
            }
            bool required = acc == null && string.IsNullOrEmpty(nickname);
            acc = acc ?? _w.Register(required ? "Player" + _w.Rnd.Next(100000, 1000000) : nickname);
            acc.Online = true;
            return new JsonObject { ["identity"] = acc.Identity, ["required_nickname"] = required, ["currentTime"] = World.Now(), ["uid"] = acc.Uid };
        }

        /// <summary>The old shop's prices, from the item's prices: one day = silver, seven days = 5 × silver or gold, forever = 3 × gold.</summary>
        private int ShopPrice(int id, string purchaseType)
        {
            switch (purchaseType)
            {
                case "oneDaySilver": return _w.Data.ItemPrice(id, "silver");
                case "sevenDaysSilver": return _w.Data.ItemPrice(id, "silver") * 5;
                case "sevenDaysGold": return _w.Data.ItemPrice(id, "gold");
                case "foreverGold": return _w.Data.ItemPrice(id, "gold") * 3;
                default: throw new ApiError("shop.unknownPurchaseType", "", "no purchase type " + purchaseType);
            }
        }

        private Order OpenOrder(Call c)
        {
            string id = J.Str(c.P, "id");
            var order = _orders.GetValueOrDefault(id ?? "");
            if (order == null || order.Acc != c.Acc)
            {
                throw new ApiError("order.missing", "", "no order " + id);
            }
            return order.State == Order.Initiated ? order : throw new ApiError("order.immutable", "", "order " + id + " is closed");
        }

        private sealed class Friendship
        {
            public Account From, To;
            public bool Approved;

            public bool Has(Account a) => From == a || To == a;
            public Account Other(Account a) => From == a ? To : From;
            public string StateFor(Account a) => Approved ? "approved" : From == a ? "pending" : "waiting";
        }

        private sealed class Entry
        {
            public Account Acc;
            public string Code, GameId, BetId, Status = "matching";
            public int Polls;
            public Battle Battle;
        }

        private sealed class Battle
        {
            public string Id, Host, Map;
            public int Port;
            public readonly List<Account> Players = new List<Account>();
            public JsonObject Result;

            public JsonObject Conn() => new JsonObject { ["host"] = Host, ["port"] = Port, ["map"] = Map };
        }

        private sealed class Invite
        {
            public string Code, GameId, BetId;
            public Account From, To;
            public int Bid;
            public bool Bidding;
            public readonly HashSet<Account> Ready = new HashSet<Account>();

            public Account Other(Account a) => From == a ? To : From;
            public JsonObject State(Account a) => new JsonObject { ["bid"] = Bid, ["bidding"] = Bidding, ["ready"] = Ready.Contains(a), ["oppReady"] = Ready.Contains(Other(a)) };
        }

        private sealed class Duel
        {
            public string Id, BetId, ScheduledAt, ValidTill, BattleId;
            public Account From, To;
            public readonly HashSet<Account> Ready = new HashSet<Account>(), Read = new HashSet<Account>();

            public bool Has(Account a) => From == a || To == a;

            public JsonObject Json(Account me)
            {
                var other = From == me ? To : From;
                return new JsonObject
                {
                    ["duelId"] = Id, ["userId"] = other?.Uid ?? "", ["betId"] = BetId, ["userName"] = other?.Nickname ?? "", ["scheduledAt"] = ScheduledAt,
                    ["validTill"] = ValidTill, ["state"] = To != null ? "approved" : From == me ? "pending" : "waiting",
                };
            }
        }

        private sealed class Room
        {
            public int Id, WeaponGroupId, BetId, Hp;
            public bool Started;
            public Account Owner;
            public readonly List<Account> Players = new List<Account>();
            public readonly HashSet<Account> Ready = new HashSet<Account>();
        }

        /// <summary>A purchase; it answers as TransactionDS (id, prod, name, quant, state, attrs, "с", u).</summary>
        private sealed class Order
        {
            public const int Initiated = 0, Finished = 1, Cancelled = 2;
            public string Id, Prod, Name;
            public int Quant, State, Begin, Last;
            public Account Acc;
            public JsonObject Attrs;

            public JsonObject Set(int state)
            {
                State = state;
                Last = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Json();
            }

            public JsonObject Json() => new JsonObject
            {
                ["id"] = Id, ["prod"] = Prod, ["name"] = Name, ["quant"] = Quant, ["state"] = State, ["attrs"] = Attrs.DeepClone(), ["с"] = Begin, ["u"] = Last,
            };
        }
    }
}
