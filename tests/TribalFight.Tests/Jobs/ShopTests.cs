/*
 * Tests the shop and economy against a live game and its server, sharing one "game" fixture. Each
 * test makes a new player, then drives a manager, popup or window argument. It runs frames with
 * GameFixture.Run until an outcome flag or an idle manager shows the work is done. It then checks
 * local money and item state against the profile the server returns. The Shop helpers post JSON
 * bodies to the fixture's Url. They also swap DialogManager's static hooks and always restore
 * them, so no test leaves its dialog capture behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Money;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    /// <summary>What the shop and economy tests share: the server's view of the player, and the dialogs the game shows.</summary>
    internal static class Shop
    {
        /// <summary>
        /// One client is shared by every call in the process rather than one made per request.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>The result of one call to the server stand-in as the current player, or the one whose identity is given (users/profile by default).</summary>
        public static JsonNode Server(GameFixture game, string uri = "/api/v1/users/profile", string method = "profile", string parameters = "", string identity = null)
        {
            // The identity is joined straight into the JSON text, so a non-empty parameters string
            // must begin with its own comma, as in ",\"platf\":\"google\"" in J23; the method
            // returns only the reply's "result" node.
            return Post(game.Url + uri, method, "\"identity\":\"" + (identity ?? DAOBase.IDENTITY) + "\"" + parameters)["result"];
        }

        /// <summary>One call to a server stand-in at the address given; the whole reply.</summary>
        public static JsonNode Post(string url, string method, string parameters)
        {
            // For example, method "profile" with parameters "\"identity\":\"x\"" gives
            // {"method":"profile","params":{"identity":"x"}}; the text is not escaped, so quotes
            // in values would break it.
            string body = "{\"method\":\"" + method + "\",\"params\":{" + parameters + "}}";
            // Both .Result calls block the test thread until the reply has been read in full.
            return JsonNode.Parse(Http.PostAsync(url, new StringContent(body)).Result.Content.ReadAsStringAsync().Result);
        }

        /// <summary>Runs the action with the boot scene's dialog windows replaced by a list of the dialogs asked for.</summary>
        public static List<object> Dialogs(Action action)
        {
            var shown = new List<object>();
            // Both hooks are saved first so the finally block can put them back even when the
            // action throws.
            var message = DialogManager.MessageDialogAction;
            var yesNo = DialogManager.YesNoDialogAction;
            // Message and yes/no requests go into the same list, so a test sees them in the order
            // they were asked for, and none is answered until the test calls YesClicked itself.
            DialogManager.MessageDialogAction = shown.Add;
            DialogManager.YesNoDialogAction = shown.Add;
            try
            {
                action();
            }
            finally
            {
                DialogManager.MessageDialogAction = message;
                DialogManager.YesNoDialogAction = yesNo;
            }
            return shown;
        }

        /// <summary>The dojo's buy popup with its price labels, showing an item as WindowDojo opens it.</summary>
        public static WindowDojoBuyPopUp Popup(Item item)
        {
            // The popup is built bare and its three labels are set by hand before Show; J14 then
            // expects Show to have written each item's scroll price into ItemScrollCost.
            var popup = new GameObject("DojoBuyPopUp").AddComponent<WindowDojoBuyPopUp>();
            popup.ItemGoldCost = GameFixture.Part<UILabel>(popup);
            popup.ItemSilverCost = GameFixture.Part<UILabel>(popup);
            popup.ItemScrollCost = GameFixture.Part<UILabel>(popup);
            popup.Show(item, null);
            return popup;
        }

        /// <summary>The character the dojo selects, with the unlock panel's argument built as WindowDojo builds it.</summary>
        public static UnlockedCharacterUIManagerArg Dojo(CharacterType type)
        {
            var character = Team.I.GetCrewman(type);
            Customisation.I.SetCharacter(character);
            // The argument holds a clone one avatar and one aura ahead of the character, so
            // BuyAvatar and BuyAura buy the next one; J19 sees AvatarIndex go from 0 to 1.
            return new UnlockedCharacterUIManagerArg(character.Clone(character.Level, character.AvatarIndex + 1, character.AuraIndex + 1));
        }

        public static int Gold => MoneyManager.I.Get(CurrencyType.Gold);

        public static int Silver => MoneyManager.I.Get(CurrencyType.Silver);
    }

    [Collection("game")]
    public class ShopTests
    {
        private readonly GameFixture _game;

        public ShopTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void J14_AnItemBoughtWithGoldOrSilverIsUnlockedAvailableAndPaidInThatCurrency()
        {
            GameFixture.NewPlayer("J14");
            Item glasses = ItemsManager.I.Items.Get(2), glove = ItemsManager.I.Items.Get(3);
            // Every item, locked or not, must show a scroll price in the popup.
            foreach (Item item in ItemsManager.I.Items)
                Assert.NotEmpty(Shop.Popup(item).ItemScrollCost.text);

            Shop.Popup(glasses).OnBuyGold();
            // Waiting on IsBusy as well as IsAvailable makes the next purchase start only once the
            // manager has finished the first.
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);
            Shop.Popup(glove).OnBuiSilver();
            GameFixture.Run(() => glove.IsAvailable && !ItemsManager.I.IsBusy);

            Assert.False(glasses.IsLocked || glove.IsLocked);
            var server = Shop.Server(_game);
            Assert.Equal(new[] { 2, 3 }, server["items"].AsArray().Select(x => (int)x));
            // From a new player's 100 gold and 1000 silver, the glasses cost 10 gold and the glove
            // 150 silver, leaving 90 and 850.
            Assert.Equal((100 - 10, 1000 - 150), ((int)server["money"]["gold"], (int)server["money"]["silver"]));
            // The local purse must match the server's figures after both purchases.
            Assert.Equal((90, 850), (Shop.Gold, Shop.Silver));
        }

        [Fact]
        public void J15_EquipWearsABoughtItemOnTheServerAndUnequipTakesItOff()
        {
            GameFixture.NewPlayer("J15");
            Item glasses = ItemsManager.I.Items.Get(2);
            ItemsManager.I.BuyItem(glasses, CurrencyType.Gold);
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);

            ItemsManager.I.EquipItem(glasses);
            GameFixture.Run(() => !ItemsManager.I.IsBusy);
            Assert.True(glasses.IsEquiped);
            Assert.Equal(new[] { 2 }, Shop.Server(_game)["active_items"].AsArray().Select(x => (int)x));

            ItemsManager.I.UnequipItem(glasses);
            GameFixture.Run(() => !ItemsManager.I.IsBusy);
            Assert.False(glasses.IsEquiped);
            Assert.Empty(Shop.Server(_game)["active_items"].AsArray());
        }

        [Fact]
        public void J16_TryingAnItemOnAddsItsBonusToTheCharacterWithoutBuyingIt()
        {
            GameFixture.NewPlayer("J16");
            // Glasses are worn: an item of another type leaves the tried glove's bonus counted.
            Item glasses = ItemsManager.I.Items.Get(2);
            ItemsManager.I.BuyItem(glasses, CurrencyType.Gold);
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);
            ItemsManager.I.EquipItem(glasses);
            GameFixture.Run(() => !ItemsManager.I.IsBusy);
            Character tiger = Team.I.GetCrewman(CharacterType.TigerBlue);
            // The glasses are worn before the glove is tried, so the glove's bonus is measured on
            // top of them.
            tiger.Equip(ItemsManager.I.Items.Get(true));
            Item glove = ItemsManager.I.Items.Get(3);
            var widget = new CharacterWidgetArg(tiger);
            // The widget is subscribed for the try and unsubscribed in finally, even when an
            // assertion fails.
            widget.Subscribe();
            try
            {
                float damage = tiger.Damage;
                ItemsManager.I.Try(glove);
                // Trying the glove raises damage by 0.05, compared to three decimals because of
                // float rounding; CancelTry must give back exactly the old value.
                Assert.Equal(damage + 0.05, tiger.Damage, 3);
                tiger.CancelTry();
                Assert.Equal(damage, tiger.Damage);
            }
            finally
            {
                widget.Unsubscribe();
            }
            // Trying buys nothing: the glove stays unavailable and the server still lists only
            // item 2.
            Assert.False(glove.IsAvailable);
            Assert.Equal(new[] { 2 }, Shop.Server(_game)["items"].AsArray().Select(x => (int)x));
        }

        [Fact]
        public void J17_AnAwardUnlocksTheItemHereAndOnTheServer()
        {
            GameFixture.NewPlayer("J17");
            Item skin = ItemsManager.I.Items.Get(4), glasses = ItemsManager.I.Items.Get(2);
            Assert.True(skin.IsLocked);
            // The skin is a best-gear award: a week closing with it for every place gives it to each owner of an item.
            Shop.Popup(glasses).OnBuyGold();
            GameFixture.Run(() => glasses.IsAvailable && !ItemsManager.I.IsBusy);
            // The rating settings are saved here so the finally block restores them for the other
            // tests in the collection.
            var (week, awards) = (_game.Settings.RatingWeekSeconds, _game.Settings.BestGearAwards);
            (_game.Settings.RatingWeekSeconds, _game.Settings.BestGearAwards) = (1, Enumerable.Repeat(new[] { 4 }, 10000).ToList());
            try
            {
                // 1.1 seconds is more than the one-second week set just above, so the week has
                // closed before Unlock asks the server.
                System.Threading.Thread.Sleep(1100);
                ItemsManager.I.Unlock(skin);
                GameFixture.Run(() => !ItemsManager.I.IsBusy);
            }
            finally
            {
                (_game.Settings.RatingWeekSeconds, _game.Settings.BestGearAwards) = (week, awards);
            }

            // An award only unlocks the skin, so it is unlocked but still not available.
            Assert.False(skin.IsLocked);
            Assert.False(skin.IsAvailable);
            // The bought glasses are listed too, so the server's unlock list holds 2 and then 4.
            Assert.Equal(new[] { 2, 4 }, Shop.Server(_game)["unlock_items"].AsArray().Select(x => (int)x));
        }

        [Fact]
        public void J18_BoughtExperienceRaisesTheLevelForAFifthOfItInGold()
        {
            GameFixture.NewPlayer("J18");
            Character tiger = Team.I.GetCrewman(CharacterType.TigerBlue);
            Customisation.I.SetCharacter(tiger);

            // BuyExperience first asks a yes/no question; Assert.Single requires exactly one
            // dialog, and YesClicked confirms the purchase.
            var dialogs = Shop.Dialogs(() => new WindowDojoArg().BuyExperience(101));
            ((WindowDialogArg)Assert.Single(dialogs)).YesClicked();
            GameFixture.Run(() => !Customisation.I.IsBusy);

            Assert.Equal(LevelType.LvL2, tiger.Level.Number);
            Assert.Equal(101f, tiger.Experience.Value);
            // 101 experience costs 101 / 5 = 20 gold in integer division, so a new player's 100
            // gold drops to 80.
            Assert.Equal(100 - 101 / 5, Shop.Gold);
            var hero = Shop.Server(_game)["characters"][0];
            // The server stores the experience and the level reached: 101 and level 2.
            Assert.Equal((101, 2), ((int)hero["exp"], (int)hero["level"]));
        }

        [Fact]
        public void J19_TheNextAvatarIsBoughtAtItsGoldPrice()
        {
            GameFixture.NewPlayer("J19");
            Character tiger = Team.I.GetCrewman(CharacterType.TigerBlue);

            Shop.Dojo(CharacterType.TigerBlue).BuyAvatar();
            GameFixture.Run(() => !Customisation.I.IsBusy);

            Assert.Equal(1, tiger.AvatarIndex);
            // The avatar costs 20 gold and no silver.
            Assert.Equal((100 - 20, 1000), (Shop.Gold, Shop.Silver));
            var server = Shop.Server(_game);
            // The server's avatar field is one higher than the local AvatarIndex: 2 for index 1.
            Assert.Equal(2, (int)server["characters"][0]["avatar"]);
            Assert.Equal(80, (int)server["money"]["gold"]);
        }

        [Fact]
        public void J20_TheNextAuraIsBoughtAtItsSilverPrice()
        {
            GameFixture.NewPlayer("J20");
            Character tiger = Team.I.GetCrewman(CharacterType.TigerBlue);

            Shop.Dojo(CharacterType.TigerBlue).BuyAura();
            GameFixture.Run(() => !Customisation.I.IsBusy);

            Assert.Equal(1, tiger.AuraIndex);
            // The aura costs 200 silver and no gold, leaving 800 of the starting 1000.
            Assert.Equal((100, 1000 - 200), (Shop.Gold, Shop.Silver));
            var server = Shop.Server(_game);
            Assert.Equal(1, (int)server["characters"][0]["aura"]);
            Assert.Equal(800, (int)server["money"]["silver"]);
        }

        [Fact]
        public void J21_AnUnlockedCharacterIsOpenedAtItsFirstAvatarsPrice()
        {
            GameFixture.NewPlayer("J21");
            Character panda = Team.I[CharacterType.Panda];
            // Unlocking alone must not make the panda playable; only the purchase below opens it.
            panda.Unlock(); // as a ladder award unlocks it (CreateBattleResultStep); buying then opens it
            Assert.False(panda.IsAvailable);
            var unlock = new WindowUnlockCharacerArg(CharacterType.Panda, CharacterType.Panda, null);
            // The unlock window prices the panda at its first avatar's cost: 500 silver.
            Assert.Equal((500, CurrencyType.Silver), (unlock.Price, unlock.Currency));

            unlock.Buy();
            GameFixture.Run(() => !Customisation.I.IsBusy);

            Assert.True(panda.IsAvailable);
            // 1000 silver minus the 500 price leaves 500.
            Assert.Equal(500, Shop.Silver);
            var server = Shop.Server(_game);
            Assert.Contains("Panda", server["characters"].AsArray().Select(h => (string)h["type"]));
            Assert.Equal(500, (int)server["money"]["silver"]);
        }

        [Fact]
        public void J22_GoldIsExchangedForSilverAtTheServersRate()
        {
            GameFixture.NewPlayer("J22");
            var slot = new GameObject("IAPItemWidget").AddComponent<IAPItemWidget>();
            // A silver slot priced "10" sells silver for 10 gold.
            slot.currencyType = CurrencyType.Silver;
            slot.ProductPrice = "10";
            bool exchanged = false;
            Action<CurrencyType> onExchange = c => exchanged = true;
            // The handler is removed after the exchange so later tests in the collection do not
            // keep setting this test's flag.
            MoneyManager.I.OnExchange += onExchange;

            slot.Buy();
            GameFixture.Run(() => exchanged);
            MoneyManager.I.OnExchange -= onExchange;

            // 10 gold buys 1000 silver here: 100 → 90 gold, 1000 → 2000 silver.
            Assert.Equal((90, 2000), (Shop.Gold, Shop.Silver));
            var money = Shop.Server(_game)["money"];
            Assert.Equal((90, 2000), ((int)money["gold"], (int)money["silver"]));
        }

        [Fact]
        public void J23_APaidStorePurchaseIsEnrolledAndTheProfileShowsTheNewGold()
        {
            GameFixture.NewPlayer("J23");
            // The store catalog loads over later frames, so the test waits until it has entries
            // before choosing the 100-gold pack.
            GameFixture.Run(() => Game.Purchase.Catalog.Count > 0);
            var pack = Game.Purchase.Catalog.First(p => p.Amount == "100");

            AndroidPurchasePrime.PayNextPurchase();
            new IAPItemWidgetArg(pack.ProductId, Game.Purchase).Buy(CurrencyType.Gold);
            // The paid pack's 100 gold on top of the starting 100 gives 200.
            GameFixture.Run(() => Shop.Gold == 200);

            var orders = Shop.Server(_game, "/api/v1/purchase", "getOrders", ",\"platf\":\"google\"")["orders"].AsArray();
            // The server keeps exactly one order for the player, in state 1.
            Assert.Equal(1, (int)Assert.Single(orders)["state"]);
            Assert.Equal(200, (int)Shop.Server(_game)["money"]["gold"]);
        }

        [Fact]
        public void J24_ShortOfMoneyThePlayerIsOfferedTheShopForThatCurrency()
        {
            GameFixture.NewPlayer("J24");
            // The shop window is made inactive, with both currency panels as children, and listed
            // in NGUIWindowsFactory's prefabs. This lets WindowsManager open it when the dialog is
            // accepted.
            var prefab = new GameObject("WindowShop");
            var shop = prefab.AddComponent<WindowShop>();
            shop.goldPanel = new GameObject("gold");
            shop.silverPanel = new GameObject("silver");
            shop.goldPanel.transform.parent = shop.silverPanel.transform.parent = prefab.transform;
            prefab.SetActive(false);
            new GameObject("Windows").AddComponent<NGUIWindowsFactory>().WindowPrefabs = new List<UiWindow> { shop };

            bool enough = true;
            // Asking for 101 gold with only 100 fails and asks one question instead of spending.
            var dialogs = Shop.Dialogs(() => enough = MoneyManager.I.Check(CurrencyType.Gold, 101));
            Assert.False(enough);
            var offer = (WindowDialogArg)Assert.Single(dialogs);
            Assert.Equal(LocalizationManager.Text("error.enoughmoneydeposit"), offer.Message);

            offer.YesClicked();
            Assert.True(WindowsManager.IsOpen<WindowShop>());
            var open = UnityEngine.Object.FindObjectOfType<WindowShop>();
            Assert.Equal(CurrencyType.Gold, open.Parameter.currencyType);
            // The shop opens on the currency that was short, showing only the gold panel.
            Assert.True(open.goldPanel.activeSelf && !open.silverPanel.activeSelf);
            // Exactly the amount held passes the check, so 100 gold is enough for 100.
            Assert.True(MoneyManager.I.Check(CurrencyType.Gold, 100));
        }
    }
}
