/*
 * Checks the level map that Start opens from the main menu: tiles with stars and locks, the top
 * bar with currencies and stamina, feature gates, settings, the lock window and the rules for
 * entering a level. Each test writes the save's PlayerPrefs first and then boots, so the game
 * starts from that save. A few tests change PlayerPrefs after boot to test
 * LevelManager.UnlockCondition or stamina recovery while the game runs. Stars are kept under keys
 * "0", "1", … by 0-based level index, and "AC_Small_Level" holds the index of the frontier level.
 */
using System;
using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelMapTests : GameTest
    {
        [Fact]
        public void StartOpensTheLevelMapWithTheTopBarAndFillsStaminaOnANewSave()
        {
            // On a new save, Boot writes AC_Small_Level 0, so only Level1 is open and stamina is
            // filled to 60.
            Boot();
            Run("click Start");
            string screen = Screen();
            Assert.Contains("[UILevelWindow]", screen);
            Assert.Contains("[UITopbar]", screen);
            Assert.DoesNotContain("[UIMainMenu]", screen);
            Assert.Contains("DragBackground/Level1/Label: \"1\"", screen);
            Assert.Contains("DragBackground/Level2/Lock: sprite lock", screen);
            Assert.Equal(60, PlayerPrefs.GetInt("55001"));
        }

        [Fact]
        public void TilesShowStarsLocksAndTheStarTotal()
        {
            // Levels 1 and 2 hold 3 and 2 stars and level 3 is the frontier. The star total is 3 +
            // 2 = 5, and stamina that was set to 7 is left as it is.
            Save("AC_Small_Level", 2); Save("0", 3); Save("1", 2); Save("55001", 7);
            Boot();
            Run("click Start");
            string screen = Screen();
            Assert.Contains("DragBackground/Level1/Stars/Star3: sprite star", screen);
            Assert.Contains("DragBackground/Level2/Stars/Star2: sprite star", screen);
            Assert.DoesNotContain("DragBackground/Level2/Stars/Star3", screen);
            Assert.Contains("DragBackground/Level3/Label: \"3\"", screen);
            Assert.Contains("DragBackground/Level4/Lock: sprite lock", screen);
            Assert.Contains("TopLeft/AllStar/Count: \"5\"", screen);
            Assert.Equal(7, PlayerPrefs.GetInt("55001"));
        }

        [Fact]
        public void TopBarShowsTheCurrenciesAndReturnGoesBack()
        {
            // Diamonds, gold and stamina come from keys 50000, 50001 and 55001; stamina is shown
            // against a maximum of 60.
            Save("50000", 7); Save("50001", 123); Save("55001", 20); Save("AC_Small_Level", 1);
            Boot();
            Run("click Start");
            string screen = Screen();
            Assert.Contains("topRight/Diamond/Count: \"7\"", screen);
            Assert.Contains("topRight/Gold/Count: \"123\"", screen);
            Assert.Contains("topRight/Stamina/Count: \"20/60\"", screen);
            Run("click topleft/Return");
            Assert.Contains("[UIMainMenu]", Screen());
            Assert.DoesNotContain("[UITopbar]", Screen());
        }

        [Fact]
        public void FeatureGatesShowTheMessageBoxAndItsButtonClosesIt()
        {
            // With level 7 as the frontier (index 6), the troop screen stays gated until level 7
            // is cleared, and activities stay gated until level 10.
            Save("AC_Small_Level", 6);
            Boot();
            Run("click Start", "click BottomRight/MilitaryBtn");
            Assert.Contains("Center/Text: \"通关[32CD32]第7关[ffffff]后才能开启\"", Screen());
            Run("click BtnCenter");
            Assert.DoesNotContain("[UIMessageBox]", Screen());
            Run("click BottomRight/BtnActivity");
            Assert.Contains("第10关", Screen());
            Assert.Contains("Center/BtnCenter/Label: \"取消\"", Screen());
        }

        [Fact]
        public void SettingsToggleMusicAndSoundAndTheChoiceSurvivesARestart()
        {
            Boot();
            // Music and sound each switch off, stored as 0 under MusicSet and SoundSet, and the
            // music source stops.
            Run("click Start", "click BottomLeft/Set", "wait 0.5", "click Center/BtnMusic", "click Center/BtnSound");
            Assert.Equal(0, PlayerPrefs.GetInt("MusicSet", 1));
            Assert.Equal(0, PlayerPrefs.GetInt("SoundSet", 1));
            Assert.Contains("Center/BtnMusic: button sprite icon_9", Screen());
            Assert.False(ToolSingleton<ManagerAudio>.Instance.GetComponent<AudioSource>().isPlaying);
            // Sound is switched back on before closing, so after the restart music must show off
            // and sound on, read from the saved choice.
            Run("click Center/BtnSound", "click Center/Close", "wait 0.5");
            Assert.DoesNotContain("[UISet]", Screen());

            Boot();
            Run("click Start", "click BottomLeft/Set", "wait 0.5");
            Assert.Contains("Center/BtnMusic: button sprite icon_9", Screen());
            Assert.Contains("Center/BtnSound: button sprite icon_17", Screen());
        }

        [Fact]
        public void TilesBeyondTheFrontierAreRefusedWithTheirMessages()
        {
            Save("AC_Small_Level", 1);
            Boot();
            // With level 2 as the frontier, Level4 is two past it and is refused with one message;
            // Level3, the next one, is refused as still locked.
            Run("click Start", "click Level4");
            Assert.Contains("前一关尚未通关", Screen());
            Run("click BtnCenter", "click Level3");
            Assert.Contains("本关尚未解锁，请选择其他关卡", Screen());
        }

        [Fact]
        public void APlayableTileRaisesEnterLevelWithItsMapId()
        {
            object entered = null;
            Boot();
            // The handler records the event's first argument, the map id.
            NotifyManager.AddEventHandler(EventTypes.EnterLevel, delegate(object[] objs) { entered = objs[0]; });
            Run("click Start", "click Level1");
            Assert.Equal(1000, entered);
            // Level1 is index 0 and map 1000.
            Assert.Equal(0, ToolSingleton<LevelManager>.Instance.SelSmallLevel);
        }

        [Fact]
        public void TheFrontierTileWithUnmetConditionsOpensTheLockWindowAndGoOpensTheUpgrade()
        {
            // The frontier is level 11, and 4 × 3 = 12 stars meet the 10-star goal. The
            // troop-level goal is unmet, so it shows red with a button.
            Save("AC_Small_Level", 10);
            for (int i = 0; i < 4; i++) Save(i.ToString(), 3);
            Boot();
            Run("click Start", "click Level11");
            string screen = Screen();
            Assert.Contains("item1/Label: \"1.收集  10\"", screen);
            Assert.Contains("item1/finish", screen);
            Assert.Contains("item2/Label: \"2.鹅大厨[ff0000]达到2级\"", screen);
            Assert.Contains("item2/Button: button", screen);
            Assert.DoesNotContain("item2/finish", screen);

            // The button loads SceneLevel behind a loading screen and opens the troop upgrade
            // window there.
            Run("click item2/Button");
            Assert.Contains("[UILoading]", Screen());
            Run("wait 0.5");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            Assert.DoesNotContain("[UILoading]", Screen());
            Assert.Contains("[UIMilitaryUpgrade]", Screen());
            Assert.Contains("[UITopbar]", Screen());
        }

        [Fact]
        public void UnmetStarsShowInRedAndMetTroopLevelHidesTheButton()
        {
            // Only 3 stars now, under 10, so that goal turns red. Troop 10010001 at level 2 meets
            // the other goal, which hides its button.
            Save("AC_Small_Level", 10); Save("10010001level", 2); Save("0", 3);
            Boot();
            Run("click Start", "click Level11");
            string screen = Screen();
            Assert.Contains("item1/Label: \"[ff0000]收集  10\"", screen);
            Assert.DoesNotContain("item1/finish", screen);
            Assert.Contains("item2/Label: \"2.鹅大厨达到2级\"", screen);
            Assert.Contains("item2/finish", screen);
            Assert.DoesNotContain("item2/Button", screen);
        }

        [Fact]
        public void UnlockConditionNeedsTheRowTheTroopLevelAndTheStarSum()
        {
            Save("AC_Small_Level", 10);
            Boot();
            LevelManager levels = ToolSingleton<LevelManager>.Instance;
            // There is no row for map 999, so the result is false; map 1000 is open with nothing
            // set.
            Assert.False(levels.UnlockCondition(999));
            Assert.True(levels.UnlockCondition(1000));
            Assert.False(levels.UnlockCondition(1006));
            // Six stars from levels 1 and 2 meet map 1006.
            for (int i = 0; i < 2; i++) PlayerPrefs.SetInt(i.ToString(), 3);
            Assert.True(levels.UnlockCondition(1006));
            Assert.False(levels.UnlockCondition(1010));
            // Stars now total 3 + 3 + 3 + 1 = 10, yet map 1010 stays closed until troop 10010001
            // reaches level 2.
            PlayerPrefs.SetInt("7", 3); PlayerPrefs.SetInt("8", 1);
            Assert.False(levels.UnlockCondition(1010));
            PlayerPrefs.SetInt("10010001level", 2);
            Assert.True(levels.UnlockCondition(1010));
        }

        [Fact]
        public void BackOnTheLevelMapReturnsToTheMainMenu()
        {
            Boot();
            // back closes the map to the main menu and does not quit the game.
            Run("click Start", "back");
            Assert.Contains("[UIMainMenu]", Screen());
            Assert.DoesNotContain("[UILevelWindow]", Screen());
            Assert.False(Application.isQuitting);
        }

        [Fact]
        public void StaminaRecoversOnePointPerPeriodUpToTheMaximumAndTheTopBarShowsIt()
        {
            Save("AC_Small_Level", 1); Save("55001", 50);
            // The last recovery was 13 minutes ago and 2 points are added (50 → 52). So a period
            // is longer than 13/3 minutes and at most 6.5 minutes, and the timer shows for the
            // next one.
            PlayerPrefs.SetString("StaminaTime", DateTime.Now.AddMinutes(-13).ToFileTime().ToString());
            Boot();
            Run("click Start", "wait 0.1");
            Assert.Equal(52, PlayerPrefs.GetInt("55001"));
            Assert.Contains("topRight/Stamina/Count: \"52/60\"", Screen());
            Assert.Contains("topRight/Stamina/Time: \"0", Screen());

            // With 55000 at 5, five hours fill stamina to 65, and the timer is hidden once stamina
            // is full.
            PlayerPrefs.SetInt("55000", 5);
            PlayerPrefs.SetString("StaminaTime", DateTime.Now.AddHours(-5).ToFileTime().ToString());
            Boot();
            Run("click Start", "wait 0.1");
            Assert.Equal(65, PlayerPrefs.GetInt("55001"));
            Assert.DoesNotContain("topRight/Stamina/Time", Screen());

            // Full on the map for hours, then spent: a new period starts.
            PlayerPrefs.SetString("StaminaTime", DateTime.Now.AddHours(-5).ToFileTime().ToString());
            Run("wait 0.1");
            // While full, the old time adds nothing. Dropping to 60 then adds no points either,
            // because the new period counts from now, not from 5 hours ago.
            PlayerPrefs.SetInt("55001", 60);
            Run("wait 0.1");
            Assert.Equal(60, PlayerPrefs.GetInt("55001"));
        }
    }
}
