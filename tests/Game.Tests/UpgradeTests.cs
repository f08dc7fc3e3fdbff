/*
 * Opens the troop upgrade from the level map at AC_Small_Level 7, with set stocks of diamonds
 * (50000), gold (50001) and material (50002). It checks what the panel shows, what an upgrade
 * charges, how a shortfall is priced in diamonds and either paid or sent to the shop, and how the
 * gold exchange trades material. Results are read from PlayerPrefs, the screen dump and the
 * preview skeleton's animation name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The troop upgrade and the exchanges. The penguin (10010001) goes from level 1 to 2 for 90 of
    /// material 50002 and 360 gold; a diamond buys 1 / 0.0755 material or 1 / 0.0189 gold.
    /// </summary>
    public class UpgradeTests : GameTest
    {
        void OpenUpgrade(int diamonds, int gold, int material)
        {
            // At AC_Small_Level 7 the first three upgrade slots are open and slot 4 is locked.
            Save("AC_Small_Level", 7); Save("50000", diamonds); Save("50001", gold); Save("50002", material);
            Boot();
            Run("click Start", "click BottomRight/MilitaryBtn", "wait 1");
        }

        static string Preview()
        {
            // The preview is the single object named SkeletonAnimation, and its animation name
            // shows the action it plays: attack, move or win.
            return Engine.LiveObjects().Single(o => o.name == "SkeletonAnimation").GetComponent<SkeletonAnimation>().AnimationName;
        }

        [Fact]
        public void TheUpgradeShowsTheChosenTroopItsNextLevelItsCostTheLocksAndItsPreview()
        {
            // Even with nothing stocked, the panel lists the full cost for level 2: 90 material
            // and 360 gold, with life 70 plus 10.
            OpenUpgrade(0, 0, 0);
            string screen = Screen();
            Assert.DoesNotContain("[UILevelWindow]", screen);
            Assert.Contains("[UITopbar]", screen);
            Assert.Contains("Center/name: \"鹅大厨\"", screen);
            Assert.Contains("Center/level: \"lv-1\"", screen);
            Assert.Contains("Center/life/Count: \"70\"", screen);
            Assert.Contains("Center/right_life/num: \"+10\"", screen);
            Assert.Contains("Center/stuffIcon/stuffCount: \"90\"", screen);
            Assert.Contains("Center/goldIcon/goldCount: \"360\"", screen);
            Assert.DoesNotContain("UpgradeItem(Clone)#3/Lock", screen);
            Assert.Contains("UpgradeItem(Clone)#4/Lock", screen);
            Assert.Equal("attack", Preview());

            // Choosing slot 2 switches the troop, and MoveBtn makes the preview play move.
            Run("click UpgradeItem(Clone)#2", "wait 1", "click MoveBtn");
            Assert.Contains("Center/name: \"海盗猫\"", Screen());
            Assert.Equal("move", Preview());

            Run("click Center/close");
            Assert.Contains("[UILevelWindow]", Screen());
            Assert.DoesNotContain("[UIMilitaryUpgrade]", Screen());
        }

        [Fact]
        public void GotoOpensTheActivityWindow()
        {
            OpenUpgrade(0, 0, 0);
            Run("click Center/goto", "wait 0.5");
            Assert.Contains("[UIActivity]", Screen());
            Assert.DoesNotContain("[UIMilitaryUpgrade]", Screen());
        }

        [Fact]
        public void EnoughMaterialAndGoldPayForTheNextLevelAndTheTopBarFollows()
        {
            OpenUpgrade(0, 500, 100);
            // The upgrade leaves 100 − 90 = 10 material and 500 − 360 = 140 gold, moves level 1 to
            // 2, and the preview plays win. The third left button then opens no UIGuidance10.
            Run("click right/first/Button", "click upgradeBtn(Clone)", "wait 1");
            Assert.Equal(2, PlayerPrefs.GetInt("10010001level"));
            Assert.Equal(10, PlayerPrefs.GetInt("50002"));
            Assert.Equal(140, PlayerPrefs.GetInt("50001"));
            string screen = Screen();
            Assert.Contains("Center/level: \"lv-2\"", screen);
            Assert.Contains("Top/Stuff1/Count: \"10\"", screen);
            Assert.Contains("topRight/Gold/Count: \"140\"", screen);
            Assert.Equal("win", Preview());
            Run("click left/third/Button");
            Assert.DoesNotContain("[UIGuidance10]", Screen());
        }

        [Fact]
        public void AtTheTopLevelThereIsNoUpgrade()
        {
            // At level 20 the panel shows no upgrade button.
            Save("10010001level", 20);
            OpenUpgrade(0, 5000, 5000);
            Assert.Contains("Center/level: \"lv-20\"", Screen());
            Assert.DoesNotContain("upgradeBtn", Screen());
        }

        [Fact]
        public void AShortfallIsPricedInDiamondsWhichPayForItOrOpenTheShop()
        {
            // Priced the same where the device writes decimals with a comma.
            UseCommaDecimals();
            // The shortfall is 90 − 10 = 80 material and 360 − 140 = 220 gold. 80 × 0.0755 = 6.04
            // and 220 × 0.0189 = 4.158 make about 10.2, shown as 10. Paying takes 15 diamonds to
            // 5, both stocks to 0, and the level to 2.
            OpenUpgrade(15, 140, 10);
            Run("click right/first/Button", "click upgradeBtn(Clone)", "wait 0.5");
            string screen = Screen();
            Assert.Contains("Center/Stuff/count: \"80\"", screen);
            Assert.Contains("Center/Gold/count: \"220\"", screen);
            Assert.Contains("Center/Diamond/count: \"10\"", screen);
            Run("click Btns/LeftBtn", "wait 1");
            Assert.Equal(5, PlayerPrefs.GetInt("50000"));
            Assert.Equal(0, PlayerPrefs.GetInt("50002"));
            Assert.Equal(0, PlayerPrefs.GetInt("50001"));
            Assert.Equal(2, PlayerPrefs.GetInt("10010001level"));
            Assert.Contains("topRight/Diamond/Count: \"5\"", Screen());

            // At level 2, 5 diamonds do not cover the next shortfall. Confirming opens the shop,
            // spends nothing and leaves the level at 2.
            Run("click upgradeBtn", "wait 0.5", "click Btns/LeftBtn", "wait 0.5");
            Assert.Contains("[UIShop]", Screen());
            Assert.Equal(5, PlayerPrefs.GetInt("50000"));
            Assert.Equal(2, PlayerPrefs.GetInt("10010001level"));
        }

        [Fact]
        public void MaterialsBuyGoldAtTheirRowsRateAndAShortageIsRefused()
        {
            Save("50001", 500); Save("50002", 10);
            Boot();
            // Row 1 trades 5 material for 100 gold, taking material from 10 to 5 and gold from 500
            // to 600, shown on both the exchange and the top bar.
            Run("click Start", "click topRight/Gold/add", "wait 0.5", "click ExchangeBtn(Clone)#1", "wait 1");
            Assert.Equal(5, PlayerPrefs.GetInt("50002"));
            Assert.Equal(600, PlayerPrefs.GetInt("50001"));
            string screen = Screen();
            Assert.Contains("Self/Count: \"600\"", screen);
            Assert.Contains("topRight/Gold/Count: \"600\"", screen);

            // Row 4 needs 20 material for 500 gold. With only 5, a message states the need and
            // neither stock changes.
            Run("click ExchangeBtn(Clone)#4");
            Assert.Contains("\"可兑换金币:500,需要消耗材料:20\\n[ff0000]材料不足\"", Screen());
            Assert.Equal(5, PlayerPrefs.GetInt("50002"));
            Assert.Equal(600, PlayerPrefs.GetInt("50001"));
        }
    }
}
