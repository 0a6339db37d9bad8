// Stand-in for the game's web server: the game's methods (W1–W30): account, profile, ladder, async PvP, shop, ratings, inbox, tutorials.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    internal sealed class GameMethods
    {
        private readonly World _w;
        private readonly ServerSettings _s;

        public GameMethods(GameServer server)
        {
            _w = server.World;
            _s = server.Settings;
            server.On("/api/v1/users/registration", "registration", Registration, true);
            server.On("/api/v1/users/login", "login", Login, true);
            server.On("/api/v1/users/oauth_login", "oauth_login", OauthLogin, true);
            server.On("/api/v1/users", "oauthLogin", OauthLogin, true);
            server.On("/api/v1/users/logout", "logout", c =>
            {
                c.Acc.Online = false;
                return new JsonObject();
            });
            server.On("/api/v1/users/profile", "profile", c => Profile(c.Acc));
            server.On("/api/v1/users/rename", "rename", c =>
            {
                string nickname = J.Str(c.P, "nickname");
                _w.CheckNickname(nickname);
                c.Acc.Nickname = nickname;
                return new JsonObject { ["nickname"] = nickname };
            });
            server.On("/api/v1/ping", "ping", c => new JsonObject { ["time"] = Environment.TickCount & int.MaxValue });
            server.On("/api/v1/single/init", "init", c => Progress(c.Acc));
            server.On("/api/v1/single/start", "start", SingleStart);
            server.On("/api/v1/single/finish", "finish", SingleFinish);
            server.On("/api/v1/fights/init", "init", c => Init(NewFight(c.Acc, J.Str(c.P, "character"), J.Str(c.P, "characterOpponent"), J.Bool(c.P, "tutorial"), null, null)));
            server.On("/api/v1/fights/reroll", "reroll", Reroll);
            server.On("/api/v1/fights/start", "start", c =>
            {
                var fight = OpenFight(c);
                if (!fight.Started)
                {
                    fight.Started = true;
                    c.Acc.Fights++;
                }
                return new JsonObject { ["fightId"] = fight.Id };
            });
            server.On("/api/v1/fights/finish", "start", FightFinish);
            server.On("/api/v1/fights/revenge", "revenge", Revenge);
            server.On("/api/v1/awards/challenge", "challenge", c =>
            {
                var fight = NewFight(c.Acc, J.Str(c.P, "character"), Award(c.Acc.BrutalAwards, J.Str(c.P, "characterOpponent")), false, null, null);
                fight.Brutal = true;
                // The opponent fights as the award's character, whichever characters its account holds.
                fight.OppType = fight.Requested;
                c.Acc.BrutalAwards.Remove(fight.Requested);
                return Init(fight);
            });
            server.On("/api/v1/awards/collect", "collect", c =>
            {
                if (_w.DailyReady(c.Acc))
                {
                    c.Acc.DailyTaken = DateTime.UtcNow;
                    c.Acc.Silver += _s.DailySilver;
                    for (int i = 0; i < _s.DailyScroll; i++)
                    {
                        _w.AddFragment(c.Acc);
                    }
                }
                return new JsonObject { ["money"] = World.Money(c.Acc, true) };
            });
            server.On("/api/v1/awards/unlock", "wear", c =>
            {
                int id = Award(c.Acc.GearAwards, J.Int(c.P, "item"));
                c.Acc.GearAwards.Remove(id);
                if (!c.Acc.Unlocked.Contains(id))
                {
                    c.Acc.Unlocked.Add(id);
                }
                return new JsonObject { ["items"] = J.Arr(c.Acc.Unlocked) };
            });
            server.On("/api/v1/items/wear", "wear", c =>
            {
                var wanted = J.Strs(c.P, "items").Select(x => int.TryParse(x, out int id) ? id : -1);
                c.Acc.Active.Clear();
                c.Acc.Active.AddRange(wanted.Where(id => c.Acc.Items.Contains(id)).Distinct());
                return new JsonObject { ["activeItems"] = J.Arr(c.Acc.Active) };
            });
            server.On("/api/v1/shop/buy_item", "buy_item", BuyItem);
            server.On("/api/v1/shop/buy_aura", "buy_aura", c => BuyStep(c, _w.Data.Auras, "aura"));
            server.On("/api/v1/shop/buy_avatar", "buy_avatar", c => BuyStep(c, _w.Data.Avatars, "avatar"));
            server.On("/api/v1/shop/buy_level", "buy_level", BuyLevel);
            server.On("/api/v1/shop/buy_character", "buy_character", BuyCharacter);
            server.On("/api/v1/exchange/init", "exchange", c =>
            {
                int gold = J.Int(c.P, "value");
                if (gold <= 0)
                {
                    throw new ApiError("shop.invalidValue", "", "nothing to exchange");
                }
                _w.Pay(c.Acc, "gold", gold);
                c.Acc.Silver += gold * _s.ExchangeRate;
                return new JsonObject { ["money"] = World.Money(c.Acc) };
            });
            server.On("/api/v1/ratings/global", "global", c => new JsonObject { ["rating"] = _w.GlobalList() });
            server.On("/api/v1/ratings/list", "list", RatingsList);
            server.On("/api/v1/ratings/single", "single", SingleRating);
            server.On("/api/v1/notifications/get", "get", Messages);
            server.On("/api/v1/tutorials/finish", "finish", c =>
            {
                string id = J.Str(c.P, "tutorialId");
                if (!string.IsNullOrEmpty(id) && !c.Acc.Tutorials.Contains(id))
                {
                    c.Acc.Tutorials.Add(id);
                }
                return new JsonObject { ["rating"] = _w.GlobalList() };
            });
        }

        private JsonNode Registration(Call c)
        {
            var acc = _w.Register(J.Str(c.P, "nickname"));
            return new JsonObject { ["identity"] = acc.Identity, ["uid"] = acc.Uid };
        }

        private JsonNode Login(Call c)
        {
            var acc = _w.Accounts.Find(a => a.Uid == J.Str(c.P, "uid")) ?? throw new ApiError("user.notFound", "100", "user not found");
            acc.Online = true;
            return new JsonObject { ["identity"] = acc.Identity };
        }

        /// <summary>The account the social token reached before, else a new one; with the current identity, that account takes the token.</summary>
        private JsonNode OauthLogin(Call c)
        {
            string token = J.Str(c.P, "token");
            if (string.IsNullOrEmpty(token))
            {
                throw new ApiError("auth.socialNotLoggedIn", "", "social sign-in is not logged in");
            }
            var acc = c.Acc ?? _w.Accounts.Find(a => a.Token == token) ?? _w.Register("Player" + _w.Rnd.Next(100000, 1000000));
            acc.Token = token;
            acc.Provider = J.Str(c.P, "provider") ?? J.Str(c.P, "social_platform");
            acc.Online = true;
            return new JsonObject { ["identity"] = acc.Identity, ["uid"] = acc.Uid };
        }

        private JsonNode Profile(Account acc)
        {
            return new JsonObject
            {
                ["nickname"] = acc.Nickname,
                ["identity"] = acc.Identity,
                ["provider"] = acc.Provider,
                ["rating"] = acc.Rating,
                ["money"] = new JsonObject { ["gold"] = acc.Gold, ["silver"] = acc.Silver },
                ["scrolls"] = new JsonObject { ["collected"] = acc.Collected, ["fragments"] = acc.Fragments, ["win"] = acc.Wins, ["num_fights"] = acc.Fights },
                ["characters"] = J.Arr(acc.Heroes.Select(h => new JsonObject
                {
                    ["type"] = h.Type, ["level"] = _w.Level(h), ["exp"] = h.Exp, ["avatar"] = h.Avatar, ["aura"] = h.Aura, ["rating"] = h.Rating,
                })),
                ["items"] = J.Arr(acc.Items),
                ["active_items"] = J.Arr(acc.Active),
                ["unlock_items"] = J.Arr(acc.Unlocked),
                ["tutorials"] = J.Arr(acc.Tutorials),
            };
        }

        private static JsonObject Progress(Account acc)
        {
            return new JsonObject { ["chapter"] = acc.Chapter, ["ladder"] = acc.Ladder, ["place"] = acc.Place, ["tryRemaining"] = acc.Tries };
        }

        private JsonNode SingleStart(Call c)
        {
            string character = J.Str(c.P, "character");
            _w.OwnHero(c.Acc, character);
            c.Acc.Character = character;
            string id = World.NewId();
            _w.Ladder[id] = (c.Acc, character);
            return new JsonObject { ["battle_id"] = id };
        }

        /// <summary>
        /// A win pays silver and experience and moves to the next place (ladder, chapter); the win of a ladder's last step also
        /// gives its opponent's character, if the account lacks it. A loss gives some experience and costs a try.
        /// </summary>
        private JsonNode SingleFinish(Call c)
        {
            string id = J.Str(c.P, "battle_id");
            if (id == null || !_w.Ladder.TryGetValue(id, out var battle) || battle.Acc != c.Acc)
            {
                throw new ApiError("single.battleNotFound", "", "no battle " + id);
            }
            _w.Ladder.Remove(id);
            var hero = _w.OwnHero(c.Acc, battle.Character);
            bool win = J.Bool(c.P, "winner");
            int prevLevel = _w.Level(hero), exp = win ? _s.WinExp : _s.LoseExp, silver = win ? _s.WinSilver : 0;
            hero.Exp += exp;
            c.Acc.Silver += silver;
            string prize;
            if (!win || c.Acc.Place != _w.Data.Steps(c.Acc.Chapter, c.Acc.Ladder, _s) || !_w.Data.Prizes.TryGetValue((c.Acc.Chapter, c.Acc.Ladder), out prize)
                || prize == null || c.Acc.Hero(prize) != null)
            {
                prize = null;
            }
            else
            {
                c.Acc.Heroes.Add(new Hero { Type = prize, Rating = _s.StartRating });
            }
            if (win)
            {
                c.Acc.Tries = _s.LadderTries;
                Advance(c.Acc);
            }
            else
            {
                c.Acc.Tries = Math.Max(0, c.Acc.Tries - 1);
            }
            c.Extra = new JsonObject { ["change_ts"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            var result = new JsonObject
            {
                ["battle_id"] = id,
                ["report"] = new JsonObject { ["my_damage"] = 0, ["enemy_damage"] = 0, ["exchange"] = new JsonObject { ["my"] = silver, ["enemy"] = 0 } },
                ["award"] = new JsonObject { ["character"] = prize, ["silver"] = silver, ["exp"] = win ? exp : 0, ["prev_level"] = prevLevel },
                ["progress"] = Progress(c.Acc),
            };
            if (!win)
            {
                result["lose"] = new JsonObject { ["exp"] = exp, ["prev_level"] = prevLevel };
            }
            return result;
        }

        private void Advance(Account acc)
        {
            var data = _w.Data;
            if (acc.Place < data.Steps(acc.Chapter, acc.Ladder, _s))
            {
                acc.Place++;
            }
            else if (data.Steps(acc.Chapter, acc.Ladder + 1, _s) > 0)
            {
                acc.Ladder++;
                acc.Place = 1;
            }
            else if (data.Steps(acc.Chapter + 1, 1, _s) > 0)
            {
                acc.Chapter++;
                acc.Ladder = 1;
                acc.Place = 1;
            }
        }

        /// <summary>
        /// Picks an opponent among the other accounts (those holding the requested character first, the given one for a
        /// revenge), else makes one up; a tutorial fight always gets a made-up one.
        /// </summary>
        private Fight NewFight(Account acc, string character, string requested, bool tutorial, Account target, Account avoid)
        {
            var hero = _w.OwnHero(acc, character);
            acc.Character = character;
            bool wanted = Array.IndexOf(World.Types, requested) >= 0;
            if (target == null && !tutorial)
            {
                var others = _w.Accounts.Where(a => a != acc && a.Heroes.Count > 0).ToList();
                if (others.Count > 1 && avoid != null)
                {
                    others.Remove(avoid);
                }
                var holding = others.Where(a => wanted && a.Hero(requested) != null).ToList();
                var pool = holding.Count > 0 ? holding : others;
                target = pool.Count > 0 ? pool[_w.Rnd.Next(pool.Count)] : null;
            }
            var fight = new Fight { Id = World.NewId(), Attacker = acc, Target = target, Character = character, Requested = requested };
            if (target != null)
            {
                var opp = (wanted ? target.Hero(requested) : null) ?? target.Main();
                fight.OppNick = target.Nickname;
                fight.OppType = opp.Type;
                fight.OppLevel = _w.Level(opp);
                fight.OppExp = opp.Exp;
                fight.OppAvatar = opp.Avatar;
                fight.OppAura = opp.Aura;
                fight.OppRating = opp.Rating;
                fight.OppItems = target.Active.ToList();
                fight.OppSilver = target.Silver;
                fight.OppScroll = target.Collected > 0 || target.Fragments > 0;
                fight.Bet = Math.Min(_s.BetPerLevel * (fight.OppLevel + 1) * (fight.OppLevel + 1), target.Silver);
            }
            else
            {
                fight.OppNick = "Fighter" + _w.Rnd.Next(100, 1000);
                fight.OppType = wanted ? requested : World.Types[_w.Rnd.Next(World.Types.Length)];
                fight.OppLevel = _w.Level(hero);
                fight.OppExp = hero.Exp;
                fight.OppAvatar = 1;
                fight.OppRating = hero.Rating;
                fight.Bet = _s.BetPerLevel * (fight.OppLevel + 1) * (fight.OppLevel + 1);
                fight.OppSilver = fight.Bet * 3;
                fight.OppScroll = _w.Rnd.Next(2) == 0;
            }
            _w.Fights[fight.Id] = fight;
            return fight;
        }

        /// <summary>A rating-week award the account holds, else awards.notFound.</summary>
        private static T Award<T>(List<T> held, T award)
        {
            return held.Contains(award) ? award : throw new ApiError("awards.notFound", "", "the account holds no award " + award);
        }

        private static JsonNode Init(Fight f)
        {
            return new JsonObject
            {
                ["fightId"] = f.Id,
                ["opponent"] = new JsonObject
                {
                    ["nickname"] = f.OppNick, ["type"] = f.OppType, ["scroll"] = f.OppScroll, ["level"] = f.OppLevel, ["rating"] = f.OppRating,
                    ["exp"] = f.OppExp, ["avatar"] = f.OppAvatar, ["aura"] = f.OppAura, ["activeItems"] = new JsonObject { ["items"] = J.Arr(f.OppItems) },
                    ["silver"] = f.OppSilver, ["bet"] = f.Bet,
                },
                ["bet"] = f.Bet,
            };
        }

        private Fight OpenFight(Call c)
        {
            string id = J.Str(c.P, "fightId");
            if (id == null || !_w.Fights.TryGetValue(id, out var fight) || fight.Attacker != c.Acc || fight.Finished)
            {
                throw new ApiError("fights.opponentNotFound", "202", "OPPONENT IS NOT FOUND");
            }
            return fight;
        }

        /// <summary>A new opponent as init gives it, with the player's silver after the reroll's price.</summary>
        private JsonNode Reroll(Call c)
        {
            var old = OpenFight(c);
            _w.Pay(c.Acc, "silver", _s.RerollPrice);
            _w.Fights.Remove(old.Id);
            var fight = NewFight(c.Acc, old.Character, old.Requested, J.Bool(c.P, "tutorial"), null, old.Target);
            fight.Brutal = old.Brutal || J.Bool(c.P, "brutal");
            var reply = Init(fight);
            reply["silver"] = c.Acc.Silver;
            return reply;
        }

        /// <summary>
        /// A win takes the bet (from the opponent account, if real), maybe a scroll fragment, and rating, and a won brutal challenge
        /// its character; the loser gets a revenge message.
        /// </summary>
        private JsonNode FightFinish(Call c)
        {
            var f = OpenFight(c);
            var acc = c.Acc;
            bool win = J.Bool(c.P, "win");
            f.Finished = true;
            _w.Fights.Remove(f.Id);
            if (!f.Started)
            {
                acc.Fights++;
            }
            var hero = _w.OwnHero(acc, f.Character);
            int exp = win ? _s.WinExp : _s.LoseExp, silver = win ? f.Bet : 0, step = win ? _s.RatingStep : -_s.RatingStep;
            bool scroll = win && f.OppScroll;
            hero.Exp += exp;
            acc.Silver += silver;
            acc.Rating = Math.Max(0, acc.Rating + step);
            hero.Rating = Math.Max(0, hero.Rating + step);
            acc.Wins += win ? 1 : 0;
            acc.Streak = win ? acc.Streak + 1 : 0;
            if (scroll)
            {
                _w.AddFragment(acc);
            }
            if (win && f.Brutal && acc.Hero(f.Requested) == null)
            {
                acc.Heroes.Add(new Hero { Type = f.Requested, Rating = _s.StartRating });
            }
            int oppRating = Math.Max(0, f.OppRating - step);
            if (f.Target != null)
            {
                var opp = f.Target.Hero(f.OppType);
                f.Target.Rating = Math.Max(0, f.Target.Rating - step);
                if (opp != null)
                {
                    opp.Rating = oppRating;
                }
                if (win)
                {
                    f.Target.Silver = Math.Max(0, f.Target.Silver - silver);
                    if (scroll && f.Target.Fragments > 0)
                    {
                        f.Target.Fragments--;
                    }
                    f.Target.Revenges.Add(new Revenge
                    {
                        FightId = f.Id, Attacker = acc, Character = f.Character, Rating = acc.Rating, Silver = silver, Exp = exp, Scroll = scroll, Time = World.Now(),
                    });
                }
            }
            return new JsonObject
            {
                ["fightId"] = f.Id,
                ["win"] = win,
                ["reward"] = new JsonObject { ["silver"] = silver, ["exp"] = exp, ["scroll"] = scroll },
                ["rating"] = new JsonObject
                {
                    ["my"] = new JsonObject { ["value"] = acc.Rating, ["direction"] = win ? "up" : "down" },
                    ["opponent"] = new JsonObject { ["value"] = oppRating, ["direction"] = win ? "down" : "up" },
                },
            };
        }

        private JsonNode Revenge(Call c)
        {
            string id = J.Str(c.P, "fightId");
            var message = c.Acc.Revenges.Find(r => r.FightId == id) ?? throw new ApiError("fights.opponentNotFound", "202", "OPPONENT IS NOT FOUND");
            if (_w.Fights.Values.Any(f => f.Target == message.Attacker && f.Started && f.Attacker != c.Acc))
            {
                throw new ApiError("fights.revengeBusy", "204", "the opponent is busy");
            }
            c.Acc.Revenges.Remove(message);
            return Init(NewFight(c.Acc, J.Str(c.P, "character"), message.Character, false, message.Attacker, null));
        }

        private JsonNode BuyItem(Call c)
        {
            string currency = (J.Str(c.P, "currency") ?? "").ToLowerInvariant();
            if (currency != "gold" && currency != "silver")
            {
                throw new ApiError("shop.unknownCurrency", "", "no currency " + currency);
            }
            if (!int.TryParse(J.Str(c.P, "itemId"), out int id))
            {
                throw new ApiError("shop.unknownItem", "", "no item");
            }
            if (c.Acc.Items.Contains(id))
            {
                throw new ApiError("shop.alreadyOwned", "", "item " + id + " is owned");
            }
            _w.Pay(c.Acc, currency, _w.Data.ItemPrice(id, currency));
            c.Acc.Items.Add(id);
            if (!c.Acc.Unlocked.Contains(id))
            {
                c.Acc.Unlocked.Add(id);
            }
            return new JsonObject { ["items"] = J.Arr(c.Acc.Items), ["money"] = World.Money(c.Acc) };
        }

        /// <summary>The next aura (level = index) or avatar (level = index + 1), at the price its Requirements give.</summary>
        private JsonNode BuyStep(Call c, Dictionary<string, List<Dictionary<string, int>>> table, string kind)
        {
            var hero = _w.OwnHero(c.Acc, World.CheckType(J.Str(c.P, "character")));
            bool aura = kind == "aura";
            int next = (aura ? hero.Aura : hero.Avatar) + 1;
            var cost = _w.Data.Cost(table, hero.Type, aura ? next : next - 1, _s) ?? throw new ApiError("shop.maxLevel", "", "no further " + kind);
            _w.Pay(c.Acc, cost.Currency, cost.Value);
            if (aura)
            {
                hero.Aura = next;
            }
            else
            {
                hero.Avatar = next;
            }
            return new JsonObject { [kind] = new JsonObject { ["level"] = next }, ["money"] = World.Money(c.Acc) };
        }

        private JsonNode BuyLevel(Call c)
        {
            var hero = _w.OwnHero(c.Acc, World.CheckType(J.Str(c.P, "character")));
            int exp = J.Int(c.P, "exp");
            if (exp <= 0)
            {
                throw new ApiError("shop.invalidValue", "", "no experience asked");
            }
            _w.Pay(c.Acc, "gold", exp / _s.ExpPerGold);
            hero.Exp += exp;
            return new JsonObject { ["level"] = _w.Level(hero), ["exp"] = hero.Exp, ["money"] = World.Money(c.Acc) };
        }

        /// <summary>Opens a character at its first avatar's price (silver first, as the unlock window shows it).</summary>
        private JsonNode BuyCharacter(Call c)
        {
            string type = World.CheckType(J.Str(c.P, "character"));
            var hero = c.Acc.Hero(type);
            if (hero != null && hero.Avatar > 0)
            {
                throw new ApiError("shop.alreadyOwned", "", type + " is open");
            }
            var cost = _w.Data.Avatars.ContainsKey(type) ? _w.Data.Cost(_w.Data.Avatars, type, 0, _s, true) : ("silver", _s.CharacterPrice);
            _w.Pay(c.Acc, cost?.Currency ?? "silver", cost?.Value ?? _s.CharacterPrice);
            if (hero == null)
            {
                c.Acc.Heroes.Add(new Hero { Type = type, Rating = _s.StartRating });
            }
            else
            {
                hero.Avatar = 1;
            }
            return new JsonObject { ["money"] = World.Money(c.Acc) };
        }

        private JsonNode RatingsList(Call c)
        {
            int left = _w.WeekLeft();
            var gear = _w.BestGear();
            var brutal = _w.Brutal();
            return new JsonObject
            {
                ["global"] = _w.GlobalList(),
                ["best_gear"] = new JsonObject
                {
                    ["time_remaning"] = left,
                    ["ratings"] = J.Arr(gear.Select((a, i) => new JsonObject
                    {
                        ["place"] = i + 1, ["nickname"] = a.Nickname, ["power"] = a.Items.Count, ["time_remaning"] = left, ["image"] = "",
                        ["award"] = new JsonObject { ["items"] = J.Arr(i < _s.BestGearAwards.Count ? _s.BestGearAwards[i] : new int[0]) },
                    })),
                },
                ["brutal"] = new JsonObject
                {
                    ["time_remaning"] = left,
                    ["ratings"] = J.Arr(brutal.Select((a, i) => new JsonObject
                    {
                        ["place"] = i + 1, ["nickname"] = a.Nickname, ["win_sreak"] = a.Streak, ["win_strike"] = a.Streak, ["image"] = "",
                        ["award"] = i < _s.BrutalAwards.Count ? new JsonObject { ["character"] = _s.BrutalAwards[i] } : new JsonObject(),
                    })),
                },
            };
        }

        private JsonNode SingleRating(Call c)
        {
            string type = World.CheckType(J.Str(c.P, "character"));
            var holders = _w.Accounts.Where(a => a.Hero(type) != null).OrderByDescending(a => a.Hero(type).Rating).ToList();
            return new JsonObject { ["rating"] = _w.Global(c.Acc, holders.IndexOf(c.Acc) + 1, type) };
        }

        private JsonNode Messages(Call c)
        {
            var award = new JsonObject
            {
                ["brutal"] = J.Arr(c.Acc.BrutalAwards.Select(character => new JsonObject
                {
                    ["character"] = character, ["challenge"] = new JsonObject { ["ready"] = true, ["time"] = 0, ["cost"] = 0 },
                })),
                ["best_gear"] = new JsonObject { ["items"] = J.Arr(c.Acc.GearAwards) },
            };
            if (_w.DailyReady(c.Acc))
            {
                award["daily"] = new JsonObject { ["silver"] = _s.DailySilver, ["scroll"] = _s.DailyScroll };
            }
            return new JsonObject
            {
                ["revenge"] = J.Arr(c.Acc.Revenges.Select(r => new JsonObject
                {
                    ["fightId"] = r.FightId, ["nickname"] = r.Attacker.Nickname, ["character"] = r.Character, ["rating"] = r.Rating,
                    ["reward"] = new JsonObject { ["silver"] = r.Silver, ["exp"] = r.Exp, ["scroll"] = r.Scroll }, ["scroll"] = r.Scroll ? 1 : 0, ["time"] = r.Time,
                })),
                ["award"] = award,
            };
        }
    }
}
