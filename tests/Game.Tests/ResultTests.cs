/*
 * Plays story battles to their end and checks the result screens and what they write to the save.
 * Win enters a level with Fight, makes it the frontier, drops one troop, destroys the core through
 * DestroyTheCore and waits for the result. Losses come from the countdown running out, the last
 * troop dying, or the game state being forced to over. The tests then read the result panels and
 * the PlayerPrefs keys for gold (50001), material 50002, apple 40000, diamonds (50000), stamina
 * (55001), the level's stars ("0") and the frontier.
 */
using System.IO;
using System.Linq;
using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The end of a story battle and its result. Map 1000 (level 1) pays 100 gold for one star,
    /// 5 of material 50002 for two, 2 diamonds for three, and on the first clear 50 gold and an
    /// apple (40000); it costs 5 stamina to enter and 1 more on a win.
    /// </summary>
    public class ResultTests : GameTest
    {

        /// <summary>Wins the level as the frontier (the highest open one); with timeOut the countdown also runs out as the core falls.</summary>
        void Win(int level, bool timeOut = false)
        {
            // Fight saves AC_Small_Level as the level itself. It is set back to level − 1 after
            // boot, so this level is the frontier when the win is settled.
            Fight(level, 1);
            Save("AC_Small_Level", level - 1);
            // Dropping a troop starts the countdown; the core then falls at once.
            Run("tap 200 250", "wait 0.5");
            DestroyTheCore();
            if (timeOut) NotifyManager.RaiseEvent(EventTypes.TimeOut);
            // Waiting 2.5 seconds lets the result panel open.
            Run("wait 2.5");
        }

        [Fact]
        public void DestroyingTheCoreWinsStopsTheUnitsAndPaysTheMapsRewardsOnce()
        {
            // Two stars: 100 gold for the first star plus 50 for the first clear makes 150, with 5
            // of 50002 for the second star, the apple and no diamonds. Stamina is 60 − 5 − 1 = 54,
            // and the frontier moves to index 1.
            Win(1, true);
            Assert.All(Troops(), t => Assert.True(t.GetComponent<UnitAIGameOver>().enabled));
            string screen = Screen();
            Assert.Contains("Battle/Victory", screen);
            Assert.Contains("StarWin/Star2", screen);
            Assert.DoesNotContain("StarWin/Star3", screen);
            Assert.Contains("goldIcon/text: \"150\"", screen);
            Assert.Contains("stuff1Icon/text: \"5\"", screen);
            Assert.Contains("ItemGrid/RewardItem(Clone)/Count: \"+1\"", screen);
            Assert.Equal(150, PlayerPrefs.GetInt("50001"));
            Assert.Equal(5, PlayerPrefs.GetInt("50002"));
            Assert.Equal(1, PlayerPrefs.GetInt("40000"));
            Assert.Equal(0, PlayerPrefs.GetInt("50000"));
            Assert.Equal(54, PlayerPrefs.GetInt("55001"));
            Assert.Equal(2, PlayerPrefs.GetInt("0"));
            Assert.Equal(1, PlayerPrefs.GetInt("AC_Small_Level"));
        }

        [Fact]
        public void RunningOutOfTimeLosesAndPaysNothing()
        {
            Fight(1, 1);
            // 189 seconds outlasts the 180-second countdown.
            Run("tap 200 250", "wait 189");
            Assert.Equal(GameState.GS_Game_Over, ToolSingleton<ManagerGameState>.Instance.GetState);
            string screen = Screen();
            Assert.Contains("Battle/Fail/goButton", screen);
            Assert.Contains("Battle/Fail/vipButton", screen);
            Assert.DoesNotContain("Battle/Victory", screen);
            Assert.DoesNotContain("jiangli", screen);
            Assert.DoesNotContain("Battle/NextLevel", screen);
            // A loss writes no star record, so key "0" is still absent.
            Assert.Equal(-1, PlayerPrefs.GetInt("0", -1));
            Assert.Equal(0, PlayerPrefs.GetInt("50001"));
        }

        [Fact]
        public void TheLastTroopDroppedAndDeadLoses()
        {
            Fight(1, 1);
            // Ten taps drop the whole stock of 10.
            for (int i = 0; i < 10; i++) Run("tap 200 250");
            Assert.Equal(GameState.GS_Game_Play, ToolSingleton<ManagerGameState>.Instance.GetState);
            foreach (ViewUnit troop in Troops().Take(9)) NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, troop.MyModel, 500);
            Run("wait 0.1");
            // Nine are dead and none are left in stock, but one is alive, so the game is still in
            // play; the tenth death loses.
            Assert.Equal(GameState.GS_Game_Play, ToolSingleton<ManagerGameState>.Instance.GetState);
            NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, Troops().Single().MyModel, 500);
            Run("wait 2.5");
            Assert.Equal(GameState.GS_Game_Over, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Contains("Battle/Fail/goButton", Screen());
        }

        [Fact]
        public void AMissileKillingTheCastlesGoblinsLeavesTheTroopCountAsItIs()
        {
            Fight(1, 1);
            for (int i = 0; i < 10; i++) Run("tap 200 250");
            ModelMissile missile = new ModelMissile();
            missile.Init("40000", Vector3.zero);
            missile.radius = 3; missile.damage = 10000;
            // Layer 11 holds the castle's goblins, and a 10000-damage blast at each one kills them
            // all.
            foreach (GameObject goblin in Engine.LiveObjects().Where(o => o.activeInHierarchy && o.layer == 11).ToArray())
                NotifyManager.RaiseEvent(EventTypes.MissileExplode, goblin.transform.position, missile);
            Assert.All(ModelBattlefield.Instance.modelCastle.modelMilitoryList, g => Assert.False(g.isAlive));
            // The dropped troops are untouched, and all 10 are still counted.
            Assert.Equal(10, ModelBattlefield.Instance.modelMilitary.UnitCount());
        }

        [Fact]
        public void ReturnShowsTheLevelMapWithTheNewStarsAndTheNextLevelOpen()
        {
            Win(1);
            // Return loads SceneLevel, which shows level 1's two stars and level 2 open.
            Run("click Battle/BtnReturn", "wait 1");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            string screen = Screen();
            Assert.Contains("Level1/Stars/Star2", screen);
            Assert.DoesNotContain("Level1/Stars/Star3", screen);
            Assert.DoesNotContain("Level2/Lock", screen);
        }

        [Fact]
        public void NextLevelEntersTheNextMapAndRestartTheSameMap()
        {
            Win(1);
            Run("click Battle/NextLevel", "wait 1");
            // NextLevel enters map 1001, index 1, at troop selection.
            Assert.Equal("1001", ModelBattlefield.Instance.CurMapID);
            Assert.Equal(1, ToolSingleton<LevelManager>.Instance.SelSmallLevel);
            Assert.Contains("[Battle] GS_Select_AttackItem", Screen());
            Assert.DoesNotContain("[UIResult]", Screen());

            Run("click MilitoryList/Item1", "click StartGame", "wait 0.5");
            DestroyTheCore();
            Run("wait 0.5");
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
            // Map 1001 shows the troop-unlock panel on a win, so its button is clicked before
            // Restart on the result panel.
            Run("wait 2.5", "click UIUnlock/Button", "wait 0.5", "click Battle/Restart", "wait 1");
            Assert.Equal("1001", ModelBattlefield.Instance.CurMapID);
            Assert.Contains("[Battle] GS_Select_AttackItem", Screen());
        }

        [Fact]
        public void TheFailPanelGoesToTheUpgradeSceneOrOpensTheVipPanel()
        {
            Fight(1, 1);
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
            // Forcing the over state with no troop dropped opens the fail panel.
            Run("wait 2.5", "click Fail/vipButton", "wait 0.5");
            Assert.Contains("[UIVipPanel]", Screen());
            Run("click UIVipPanel/close", "wait 0.5", "click Fail/goButton", "wait 1");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            // Leaving the battle destroys the battlefield manager.
            Assert.True(ManagerBattlefield.Instance == null);
            Assert.Contains("[UIMilitaryUpgrade]", Screen());
        }

        [Fact]
        public void AMapThatUnlocksATroopAnnouncesItBeforeTheResult()
        {
            // Level 2 announces a new troop before the result panel opens.
            Win(2);
            string screen = Screen();
            Assert.DoesNotContain("[UIResult]", screen);
            Assert.Contains("mingzi/Label: \"海盗猫\"", screen);
            Assert.Contains("Icon: sprite UI_Icon_Cat2", screen);
            Assert.Contains("Left/attack/num: \"19\"", screen);
            Run("click UIUnlock/Button", "wait 0.5");
            screen = Screen();
            Assert.DoesNotContain("[UIUnlock]", screen);
            Assert.Contains("Battle/Victory", screen);
        }

        [Fact]
        public void ShareWritesTheScreenshotAndCallsTheDeviceAndCreditsNothing()
        {
            Win(2);
            // One share comes from the unlock panel and one from the result panel.
            Run("click UIUnlock/ShareButton", "click UIUnlock/Button", "wait 0.5");
            string prefs = GamePlayer.Prefs();
            Run("click Battle/share");
            Assert.True(File.Exists(Path.Combine(SaveFolder, "screen.png")));
            Assert.Equal(new[] { "Share", "Share" }, AndroidJavaObject.Calls.Where(c => c == "Share"));
            // Sharing credits nothing: the prefs are exactly as before.
            Assert.Equal(prefs, GamePlayer.Prefs());
        }

        [Fact]
        public void AReplayPaysEachStarTierItReachesAndLeavesTheFrontier()
        {
            Fight(1, 1);
            // Level 1 already holds 1 star and the frontier is at 3, so this win is a replay.
            Save("0", 1);
            Save("AC_Small_Level", 3);
            Run("tap 200 250", "wait 0.5");
            DestroyTheCore();
            Run("wait 2.5");
            // The replay pays both star tiers it reaches (100 gold and 5 of 50002) but no
            // first-clear gold or apple. Stars rise to 2 and the frontier stays at 3.
            Assert.Equal(100, PlayerPrefs.GetInt("50001"));
            Assert.Equal(5, PlayerPrefs.GetInt("50002"));
            Assert.Equal(0, PlayerPrefs.GetInt("40000"));
            Assert.Equal(2, PlayerPrefs.GetInt("0"));
            Assert.Equal(3, PlayerPrefs.GetInt("AC_Small_Level"));
        }

        [Fact]
        public void AllThreeGoalsMetGiveThreeStarsAndTheDiamonds()
        {
            Fight(1, 1);
            Run("tap 200 250", "wait 0.5");
            // Every room and tower falls, then the core: all three goals are met, for three stars
            // and 2 diamonds.
            DestroyTheCastle();
            Run("wait 2.5");
            Assert.Contains("StarWin/Star3", Screen());
            Assert.Contains("jiangli/diamondIcon/diamondText: \"+2\"", Screen());
            Assert.Equal(2, PlayerPrefs.GetInt("50000"));
            Assert.Equal(3, PlayerPrefs.GetInt("0"));
        }
    }
}
