/*
 * Checks shop rules on the client and on the stub GameServer: buying items in a currency, popup
 * shortfall dialogs, equipping, avatar purchase in the dojo, avatar requirements, currency
 * exchange and an unpaid in-app purchase. Shop helpers read client money, open popups and collect
 * the dialogs an action shows, and Shop.Server reads the player's state from the stub server
 * through the fixture. Offer builds items the data files do not hold, with any prices. The asserts
 * imply a new player starts with 100 gold and 1000 silver.
 */
using System;
using System.IO;
using System.Linq;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Avatars;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Price;
using com.VelteRel.Games.TribalFight.Requirements;
using GameServerStub;
using TribalFight.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class ShopRulesTests
    {
        private readonly GameFixture _game;

        public ShopRulesTests(GameFixture game)
        {
            // The fixture is kept because Shop.Server needs it to query the stub server.
            _game = game;
        }

        /// <summary>An item the data files do not hold, priced as given, as a shop would list it.</summary>
        private static Item Offer(int id, params (string Currency, int Value)[] prices)
        {
            var price = new MulitiPrice();
            // Each currency/value pair becomes one entry of the price; an Offer with no pairs has
            // an empty price.
            foreach (var p in prices)
            {
                price.Add(p.Currency, p.Value);
            }
            return new Item(id, ItemType.Glass, "Offer", price, new com.VelteRel.Games.TribalFight.Bonuses.Bonuses(), "glass_1", "0");
        }

        [Fact]
        public void AnItemIsBoughtOnlyInACurrencyItIsPricedInAndNeverTwice()
        {
            GameFixture.NewPlayer("Prices");
            Item glasses = ItemsManager.I.Items.Get(2);

            // Item 9030 has only a gold price, so buying it with silver is refused before any
            // request; IsBusy stays false.
            ItemsManager.I.BuyItem(Offer(9030, ("Gold", 10)), CurrencyType.Silver);
            Assert.False(ItemsManager.I.IsBusy);
            Shop.Popup(glasses).OnBuyGold();
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);
            // The glasses are already available, so a second gold purchase is refused at once and
            // starts no request.
            Shop.Popup(glasses).OnBuyGold();
            Assert.False(ItemsManager.I.IsBusy);

            // The expected 90 is the starting 100 less one charge of 10; a second charge would
            // have left 80.
            Assert.Equal(90, Shop.Gold);
            Assert.Equal(90, (int)Shop.Server(_game)["money"]["gold"]);
        }

        [Fact]
        public void TheServerChargesTheItemsOwnPriceAndRefusesACurrencyItsDataGivesNoPrice()
        {
            // A unique temporary resources folder gives the server an Items.xml in which item 2
            // has only a gold price of 15.
            string resources = Path.Combine(Path.GetTempPath(), "TribalFight.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(resources, "Configurations"));
            File.WriteAllText(Path.Combine(resources, "Configurations", "Items.xml"), "<items><item id=\"2\"><Prices><price type=\"Gold\" value=\"15\"/></Prices></item></items>");
            // Port 0 lets the operating system choose a free port, which server.Port then reports.
            var server = new GameServer(new ServerSettings { Port = 0, Log = TextWriter.Null, Resources = resources });
            server.Start();
            try
            {
                string url = "http://127.0.0.1:" + server.Port;
                // The registration answer's identity is wrapped as a JSON fragment and reused in
                // both buy requests.
                string identity = "\"identity\":\"" + Shop.Post(url + "/api/v1/users/registration", "registration", "\"nickname\":\"Buyer\"")["result"]["identity"] + "\"";

                var silver = Shop.Post(url + "/api/v1/shop/buy_item", "buy_item", identity + ",\"itemId\":\"2\",\"currency\":\"silver\"");
                var gold = Shop.Post(url + "/api/v1/shop/buy_item", "buy_item", identity + ",\"itemId\":\"2\",\"currency\":\"gold\"");

                Assert.Equal("shop.noPrice", (string)silver["error"]["name"]);
                // Gold drops from 100 by the server's own price of 15 to 85, and silver stays at
                // 1000.
                Assert.Equal((100 - 15, 1000), ((int)gold["result"]["money"]["gold"], (int)gold["result"]["money"]["silver"]));
            }
            finally
            {
                server.Stop();
                // Stopping the server and deleting the folder happen in finally, so both run even
                // when an assert fails.
                Directory.Delete(resources, true);
            }
        }

        [Fact]
        public void ThePopupNamesTheShortfallOfTheCurrencyChosenAndAsksScrollsOnlyForSilver()
        {
            GameFixture.NewPlayer("Shortfall");

            // Each shortfall is the price minus the money held. 130 gold against 100 needs 30, and
            // 1200 silver against 1000 needs 200. A scroll price of 2 with no scrolls asks for 2.
            // The fourth offer is bought with gold, so its scroll price raises no dialog.
            var gold = Shop.Dialogs(() => Shop.Popup(Offer(9001, ("Gold", 130), ("Silver", 100), ("scroll", 0))).OnBuyGold());
            var silver = Shop.Dialogs(() => Shop.Popup(Offer(9002, ("Silver", 1200), ("scroll", 0), ("Gold", 10))).OnBuiSilver());
            var scrolls = Shop.Dialogs(() => Shop.Popup(Offer(9003, ("Silver", 100), ("scroll", 2), ("Gold", 10))).OnBuiSilver());
            var goldForScrollItem = Shop.Dialogs(() => Shop.Popup(Offer(9004, ("Silver", 100), ("scroll", 2), ("Gold", 10))).OnBuyGold());

            Assert.Equal("Not enough gold.\nYou need 30 Gold", ((WindowMessageArg)Assert.Single(gold)).Message);
            Assert.Equal("Not enough silver.\nYou need 200 Silver", ((WindowMessageArg)Assert.Single(silver)).Message);
            Assert.Equal("Not enough scrolls.\nYou need 2 Scrolls", ((WindowMessageArg)Assert.Single(scrolls)).Message);
            Assert.Empty(goldForScrollItem);
            // After any request from the gold purchase settles, the test expects money unchanged
            // at 100 gold and 1000 silver.
            GameFixture.Run(() => !ItemsManager.I.IsBusy);
            Assert.Equal((100, 1000), (Shop.Gold, Shop.Silver));
        }

        [Fact]
        public void ALockedItemCannotBecomeAvailableAndAnUnavailableOneIsNeitherWornNorSavedAsWorn()
        {
            Item offer = Offer(9010);
            offer.Lock();
            // A locked item stays unavailable even after Available is called.
            offer.Available();
            Assert.False(offer.IsAvailable);

            offer.Unlock();
            // Equip on an unavailable item does nothing; once available it can be equipped, and
            // Unavailable takes it off again.
            offer.Equip();
            Assert.False(offer.IsEquiped);
            offer.Available();
            offer.Equip();
            Assert.True(offer.IsEquiped);
            offer.Unavailable();
            Assert.False(offer.IsEquiped);

            // A new Item with the same id reads back stored state. After Unavailable all three
            // flags read false, and after Available a fresh Offer(9010) reads available.
            Item reloaded = Offer(9010);
            Assert.Equal((false, false, false), (reloaded.IsLocked, reloaded.IsAvailable, reloaded.IsEquiped));
            offer.Available();
            Assert.True(Offer(9010).IsAvailable);
        }

        [Fact]
        public void WearingAnotherItemOfATypeTakesTheFirstOff()
        {
            GameFixture.NewPlayer("OneAType");
            Item glasses = ItemsManager.I.Items.Get(2);
            ItemsManager.I.BuyItem(glasses, CurrencyType.Gold);
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);
            ItemsManager.I.EquipItem(glasses);
            GameFixture.Run(() => !ItemsManager.I.IsBusy);

            Item otherGlasses = Offer(9020);
            otherGlasses.Available();
            // Equipping a second glass-type item takes the first off at once on the client. After
            // the requests settle, the server must list no active items.
            ItemsManager.I.EquipItem(otherGlasses);
            Assert.True(otherGlasses.IsEquiped && !glasses.IsEquiped);
            GameFixture.Run(() => !ItemsManager.I.IsBusy);

            Assert.False(glasses.IsEquiped);
            Assert.Empty(Shop.Server(_game)["active_items"].AsArray());
        }

        [Fact]
        public void AnAvatarTheDojoCannotPayForOffersTheShopAndSendsNothing()
        {
            GameFixture.NewPlayer("NoGold");
            // Exchanging 90 of the starting 100 gold leaves 10, too little for the avatar.
            MoneyManager.I.ExchangeGoldToSilver(90);
            GameFixture.Run(() => Shop.Gold == 10);
            Character tiger = Team.I.GetCrewman(CharacterType.TigerBlue);

            // The dojo purchase must show one dialog with the deposit message, and Customisation
            // must not become busy because nothing was sent.
            var dialogs = Shop.Dialogs(() => Shop.Dojo(CharacterType.TigerBlue).BuyAvatar());

            Assert.False(Customisation.I.IsBusy);
            var offer = (WindowDialogArg)Assert.Single(dialogs);
            Assert.Equal(LocalizationManager.Text("error.enoughmoneydeposit"), offer.Message);
            Assert.Equal(0, tiger.AvatarIndex);
            // The avatar index is 0 on the client and "avatar" is 1 in the server's record; both
            // must stay as before the attempt.
            Assert.Equal(1, (int)Shop.Server(_game)["characters"][0]["avatar"]);
        }

        [Fact]
        public void RequirementsAreCheckedAgainstTheCharacterAndGoldIsThePriceBeforeSilver()
        {
            var character = new Character(CharacterType.TigerBlue, false, true, true, true, true, CharacterSpeedType.Faster, true);
            character.SetLevels(LevelsConfig.I[CharacterType.TigerBlue]);
            var needs = new Requirements();
            needs.Add(RequirementType.Level, 2);
            needs.Add(RequirementType.Silver, 300);
            needs.Add(RequirementType.Gold, 30);
            var needsAvatar2 = new Requirements();
            needsAvatar2.Add(RequirementType.AvatarLevel, 2);
            var bonuses = new com.VelteRel.Games.TribalFight.Bonuses.Bonuses();
            // The second avatar needs level 2, 300 silver and 30 gold; the third needs avatar
            // level 2.
            character.SetAvatars(new AvatarsSequence(new Avatar(1), new Avatar(2, needs, bonuses), new Avatar(3, needsAvatar2, bonuses)));

            // Each widget compares the character with a clone; the asserts show that a second
            // argument of 1 targets the avatar with the level, silver and gold needs.
            var atLevel1 = new AvatarRequirementsWidgetArg(character, character.Clone(character.Level, 1, 0), null);
            // The test relies on 150 experience reaching level 2 in the tiger's level config.
            character.AddExperience(150);
            var atLevel2 = new AvatarRequirementsWidgetArg(character, character.Clone(character.Level, 1, 0), null);
            var onFirstAvatar = new AvatarRequirementsWidgetArg(character, character.Clone(character.Level, 2, 0), null);

            Assert.Equal((false, "Needs level 2"), (atLevel1.IsAvailable, atLevel1.Message));
            Assert.True(atLevel2.IsAvailable);
            // Both silver and gold are required, yet the price shown is the gold one, 30.
            Assert.Equal((30, CurrencyType.Gold), (atLevel2.Price, atLevel2.Currency));
            Assert.Equal((false, "Needs avatar level 2"), (onFirstAvatar.IsAvailable, onFirstAvatar.Message));
        }

        [Fact]
        public void AnExchangeIsRefusedForWantOfGoldHereAndOnTheServerAndChangesNoMoney()
        {
            GameFixture.NewPlayer("Exchange");
            var slot = new GameObject("IAPItemWidget").AddComponent<IAPItemWidget>();
            slot.currencyType = CurrencyType.Silver;
            // The product price 101 is above the 100 gold held, so Buy must answer with a single
            // dialog and no exchange.
            slot.ProductPrice = "101";

            Assert.IsType<WindowDialogArg>(Assert.Single(Shop.Dialogs(slot.Buy)));

            bool failed = false;
            System.Action<CurrencyType> onFailed = c => failed = true;
            MoneyManager.I.OnExchangeFaild += onFailed;
            // Gold is raised to 500 only on the client. The server still holds 100, so it refuses
            // the exchange, and the client and server figures asserted below both stay unchanged.
            MoneyManager.I.Set(CurrencyType.Gold, 500);
            slot.Buy();
            GameFixture.Run(() => failed);
            MoneyManager.I.OnExchangeFaild -= onFailed;

            Assert.Equal((500, 1000), (Shop.Gold, Shop.Silver));
            var money = Shop.Server(_game)["money"];
            Assert.Equal((100, 1000), ((int)money["gold"], (int)money["silver"]));
        }

        [Fact]
        public void APurchaseTheStoreDoesNotPayIsCancelledAndCreditsNoGold()
        {
            GameFixture.NewPlayer("Unpaid");
            GameFixture.Run(() => Game.Purchase.Catalog.Count > 0);

            new IAPItemWidgetArg(Game.Purchase.Catalog[0].ProductId, Game.Purchase).Buy(CurrencyType.Gold);
            // The stub server's google orders are polled until one reaches state 2; a further
            // second then allows any late credit to show.
            GameFixture.Run(() => Shop.Server(_game, "/api/v1/purchase", "getOrders", ",\"platf\":\"google\"")["orders"].AsArray().Any(o => (int)o["state"] == 2));
            GameFixture.Wait(1);

            Assert.Equal(100, Shop.Gold);
            Assert.Equal(100, (int)Shop.Server(_game)["money"]["gold"]);
        }
    }
}
