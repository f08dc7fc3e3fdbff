/*
 * Drives the game through scripted clicks and waits, then checks saved PlayerPrefs values, the
 * screen dump and the calls logged on AndroidJavaObject for the shop, its payments, the
 * first-recharge reward, VIP and the lottery wheel. Diamond-priced items are settled in the game
 * and logged as DealVirtual. Money-priced ones go out as PayMoney calls, and their result depends
 * on AndroidJavaObject.AnswerPaid, which a test sets to true before the purchase it wants
 * credited. The lottery test replaces LotteryConfig's private static rand with FixedRandom through
 * reflection, so the weighted prize pick lands on a known prize.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shop, paid purchases (the stand-in Android side answers unpaid unless a test says
    /// otherwise), the first-recharge reward, VIP and the lottery wheel.
    /// </summary>
    public class ShopTests : GameTest
    {
        /// <summary>A random whose draws are fixed, for the lottery's weighted choice.</summary>
        class FixedRandom : System.Random
        {
            readonly int value;
            public FixedRandom(int value) { this.value = value; }
            /// <summary>
            /// Ignores both bounds and returns the stored value. Only this overload is overridden,
            /// so draws made through other Random methods are not fixed.
            /// </summary>
            public override int Next(int minValue, int maxValue) { return value; }
        }

        /// <summary>
        /// Boots, then leaves the main menu through Start, so the commands run from the level map
        /// where the shop, diamond, first-recharge, VIP and lottery buttons are.
        /// </summary>
        void LevelMap(params string[] commands)
        {
            Boot();
            Run("click Start");
            Run(commands);
        }

        [Fact]
        public void ADiamondPricedItemAddsToTheStockAndTakesTheDiamondsOrOffersToBuyDiamonds()
        {
            // 15 under 50000, which the top bar shows as diamonds, and 2 under 40000. The item
            // costs 10, so one purchase takes 15 to 5 and 2 to 3, leaving too few diamonds for a
            // second.
            Save("50000", 15); Save("40000", 2);
            LevelMap("click BottomRight/Shop", "wait 0.5");
            // The tab's count reads key 40000, so it shows 2 before the purchase and 3 after.
            Assert.Contains("Grid/ShopTab(Clone)#2/Count: \"2\"", Screen());
            Run("click ShopTab(Clone)#2", "click ShopItem(Clone)#1", "wait 0.5");
            Assert.Equal(3, PlayerPrefs.GetInt("40000"));
            Assert.Equal(5, PlayerPrefs.GetInt("50000"));
            string screen = Screen();
            Assert.Contains("Grid/ShopTab(Clone)#2/Count: \"3\"", screen);
            Assert.Contains("topRight/Diamond/Count: \"5\"", screen);
            Assert.Contains("DealVirtual ShopItem(Clone) 1 10", AndroidJavaObject.Calls);

            // With 5 diamonds against a price of 10, the click opens a message box instead of
            // buying.
            Run("click ShopItem(Clone)#1");
            Assert.Contains("\"没有足够的钻石，\\n是否要去购买钻石。\"", Screen());
            // BtnLeft accepts the offer and opens the diamond page. The stock stays 3 because
            // nothing was bought.
            Run("click BtnLeft", "wait 0.5");
            Assert.Contains("Center/explain: \"钻石\"", Screen());
            Assert.Equal(3, PlayerPrefs.GetInt("40000"));
        }

        [Fact]
        public void AMissileBoughtInABattleGoesOnTheAttackBar()
        {
            Save("50000", 15);
            // No missile stock is saved here, so aiming missile1 (click, wait, tap on the castle)
            // opens the shop on that missile's item instead of firing.
            Fight(4, 1);
            Run("click Table/missile1", "wait 1.2", "tap 522 133", "wait 0.5");
            Assert.Contains("Center/explain: \"苹果炸弹\"", Screen());
            Run("click ShopItem(Clone)#1");
            // The bought unit shows up on the battle's missile slot without leaving the fight.
            Assert.Contains("Table/missile1/Count: \"1\"", Screen());
        }

        [Fact]
        public void MoneyPricedDiamondsAreUnpaidHereAndCreditedOnlyWhenTheDeviceAnswersPaid()
        {
            LevelMap("click topRight/Diamond/button", "wait 0.5");
            // Run returns the log. Item 1 asks the device to pay 6, and the unpaid answer credits
            // nothing: no diamonds, FirstRecharge stays 0 and the first-recharge window does not
            // open.
            Assert.Contains("[Device] PayMoney 001 6, answered unpaid", Run("click ShopItem(Clone)#1"));
            Assert.Equal(0, PlayerPrefs.GetInt("50000"));
            Assert.Equal(0, PlayerPrefs.GetInt("FirstRecharge"));
            Assert.DoesNotContain("[UIFirstRecharge]", Screen());

            // From here the device answers paid, so item 2 credits 300 diamonds, logs PayStat with
            // 30 and 300, sets FirstRecharge to 1 and opens the first-recharge window.
            AndroidJavaObject.AnswerPaid = true;
            Run("click ShopItem(Clone)#2", "wait 0.5");
            Assert.Equal(300, PlayerPrefs.GetInt("50000"));
            Assert.Equal(1, PlayerPrefs.GetInt("FirstRecharge"));
            Assert.Contains("PayStat 30 300", AndroidJavaObject.Calls);
            string screen = Screen();
            Assert.Contains("[UIFirstRecharge]", screen);
            Assert.Contains("topRight/Diamond/Count: \"300\"", screen);
        }

        [Fact]
        public void TheFirstRechargeRewardWaitsForAPaymentIsPaidOnceAndThenItsButtonGoes()
        {
            // FirstRecharge moves through three values in this test: 0 with no payment, 1 once
            // paid, and 2 once the reward is claimed.
            LevelMap("click TopRight/shouchong", "wait 0.5");
            Assert.Contains("Grid/RechargeItem(Clone)#3/Count: \"7200\"", Screen());
            // Claiming before any payment shows a message box and credits no gold. BtnLeft goes to
            // the diamond page and closes the first-recharge window.
            Run("click getReward");
            Assert.Contains("[UIMessageBox]", Screen());
            Assert.Equal(0, PlayerPrefs.GetInt("50001"));
            Run("click BtnLeft", "wait 0.5");
            Assert.Contains("Center/explain: \"钻石\"", Screen());
            Assert.DoesNotContain("[UIFirstRecharge]", Screen());

            // Sets the state that a paid purchase leaves. When the window is reopened, the
            // recharge button is no longer shown.
            Save("FirstRecharge", 1);
            Run("click topLeft/Close", "wait 0.5", "click TopRight/shouchong", "wait 0.5");
            Assert.DoesNotContain("recharge: button", Screen());
            // The claim takes FirstRecharge from 1 to 2 and credits 3 of 40000, the 7200 gold
            // listed in row 3 and 660 of 50004, then closes the window.
            Run("click getReward", "wait 0.5");
            Assert.Equal(2, PlayerPrefs.GetInt("FirstRecharge"));
            Assert.Equal(3, PlayerPrefs.GetInt("40000"));
            Assert.Equal(7200, PlayerPrefs.GetInt("50001"));
            Assert.Equal(660, PlayerPrefs.GetInt("50004"));
            Assert.Contains("topRight/Gold/Count: \"7200\"", Screen());
            Assert.DoesNotContain("[UIFirstRecharge]", Screen());

            // After a fresh pass through the main menu the shouchong button is gone, so the reward
            // can be claimed only once.
            Run("click topleft/Return", "click Start");
            Assert.DoesNotContain("TopRight/shouchong", Screen());
        }

        [Fact]
        public void VipIsPaidForThroughTheDeviceAndItsButtonGoesOnceItIsSet()
        {
            // Recharge sends PayMoney 005 for 10. The unpaid answer leaves VIP at 0 and the panel
            // open.
            LevelMap("click TopRight/vip", "wait 0.5", "click recharge");
            Assert.Contains("PayMoney 005 10", AndroidJavaObject.Calls);
            Assert.Equal(0, PlayerPrefs.GetInt("VIP"));
            Assert.Contains("[UIVipPanel]", Screen());

            // A paid answer sets VIP to 1 and closes the panel. Back on the level map, the vip
            // button is gone.
            AndroidJavaObject.AnswerPaid = true;
            Run("click recharge", "wait 0.5");
            Assert.Equal(1, PlayerPrefs.GetInt("VIP"));
            Assert.DoesNotContain("[UIVipPanel]", Screen());
            Run("click topleft/Return", "click Start");
            Assert.DoesNotContain("TopRight/vip", Screen());
        }

        [Fact]
        public void TheWheelPaysAPrizeByItsWeightScaledByLevelAndThenWaitsOutTheCoolDown()
        {
            // With AC_Small_Level at 3, both expected prizes below are a base amount times 4
            // raised to a per-prize exponent.
            Save("AC_Small_Level", 3);
            LevelMap("click BtnLottery", "wait 0.5");
            // The field is static, so SetValue takes null as its target. This runs after the
            // lottery window opens and before Start, and the draw of 100 lands on the 50002 prize.
            typeof(LotteryConfig).GetField("rand", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new FixedRandom(100));
            Run("click Animal/Start", "wait 5.5");
            // 4^0.8 ≈ 3.03, so 2 × 3.03 = 6.06, which the int cast turns into 6.
            int amount = (int)(2 * Math.Pow(4, 0.8f));
            Assert.Equal(amount, PlayerPrefs.GetInt("50002"));
            Assert.Contains("[UIShowPrizes]", Screen());
            Assert.Contains("count: \"" + amount + "\"", Screen());
            Assert.Contains("Top right/Stuff1/Count", Screen());

            // Closing starts a 20-minute cool-down. The button shows the time left and is no
            // longer a button, and the pattern also accepts 19:xx in case a second has passed.
            Run("click Btnclose", "click Animal/Close", "wait 0.5");
            string screen = Screen();
            Assert.Matches("BtnLottery/Time: \"(20:00|19:[0-5][0-9])\"", screen);
            Assert.DoesNotContain("BtnLottery: button", screen);

            // Moves the last spin 21 minutes into the past as a file-time string, which is beyond
            // the 20-minute cool-down, so the wheel can be opened again.
            PlayerPrefs.SetString("LotteryTime", DateTime.Now.AddMinutes(-21).ToFileTime().ToString());
            Run("wait 0.1", "click BtnLottery", "wait 0.5");
            // A draw of 605 lands on the diamond prize: 4^0.56 ≈ 2.17, and 20 × 2.17 ≈ 43.5 is
            // cast to 43, shown with the icon_13 sprite.
            typeof(LotteryConfig).GetField("rand", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new FixedRandom(605));
            Run("click Animal/Start", "wait 5.5");
            Assert.Equal((int)(20 * Math.Pow(4, 0.56f)), PlayerPrefs.GetInt("50000"));
            Assert.Contains("Icon: sprite icon_13", Screen());
        }
    }
}
