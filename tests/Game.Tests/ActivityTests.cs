using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Activity battles. Melee difficulty I (70000, 1) plays one of maps 5001-5020, costs 2 stamina
    /// and 4 more on a win, and pays 324 gold and 61 of material 50002: 40% for one star, 70% for two.
    /// </summary>
    public class ActivityTests : GameTest
    {
        void OpenActivity()
        {
            // 60 stamina is the baseline the later figures count down from: 58 after entering and
            // 54 after a win.
            Save("AC_Small_Level", 10); Save("55001", 60);
            Boot();
            Run("click Start", "click BottomRight/BtnActivity", "wait 1");
        }

        void EnterMeleeI()
        {
            OpenActivity();
            // ADifficultyEntersARandomMapOfItsListInTheActivityScene expects exactly one troop on
            // the field once this sequence, ending with the tap at (200, 250), has run.
            Run("click DiafficultyItem1", "wait 1", "click MilitoryList/Item1", "click StartGame", "wait 0.5", "tap 200 250", "wait 0.5");
        }


        [Fact]
        public void TheKindsShowTheirDifficultiesWithBestStarsLocksAndStamina()
        {
            // A saved best of 3 stars for difficulty I (key 70001) should show Star3 on it and
            // leave difficulty II open, while difficulty III stays locked.
            Save("70001", 3);
            OpenActivity();
            string screen = Screen();
            Assert.Contains("[UIActivity]", screen);
            Assert.Contains("SelectLevel/JinZhan/Select", screen);
            Assert.Contains("SelectDifficulty/staminaCount: \"6\"", screen);
            Assert.Contains("DiafficultyItem1/Stars/Star3", screen);
            Assert.DoesNotContain("DiafficultyItem2/Lock", screen);
            Assert.Contains("DiafficultyItem3/Lock", screen);

            // Clicking a locked difficulty only shows its requirement message; the scene is still
            // SceneBattlePre, so no battle was entered.
            Run("click DiafficultyItem3");
            Assert.Contains("\"1.需要3星通关[32CD32]难度II\\n\\n[ffffff]2.需要通关第[32CD32] 20剧情关\"", Screen());
            Assert.Equal("SceneBattlePre", Application.loadedLevelName);

            Run("click BtnCenter", "click SelectLevel/YuanCheng", "wait 1");
            screen = Screen();
            Assert.Contains("SelectLevel/YuanCheng/Select", screen);
            Assert.DoesNotContain("DiafficultyItem1/Stars/Star1", screen);
            Assert.Contains("DiafficultyItem2/Lock", screen);
        }

        [Fact]
        public void ADifficultyEntersARandomMapOfItsListInTheActivityScene()
        {
            EnterMeleeI();
            Assert.Equal("SceneActivity", Application.loadedLevelName);
            Assert.True(ManagerActivity.Instance != null);
            int map = int.Parse(ModelBattlefield.Instance.CurMapID);
            Assert.InRange(map, 5001, 5020);
            Assert.Equal(70000, ToolSingleton<ManagerGameState>.Instance.LevelType);
            Assert.Equal(1, ToolSingleton<ManagerGameState>.Instance.DifficultType);
            // 60 - 2 = 58: the 2-stamina entry cost is taken when the battle starts, before any
            // result.
            Assert.Equal(58, PlayerPrefs.GetInt("55001"));
            Assert.Single(Troops());
        }

        [Fact]
        public void AWinPaysByItsStarsKeepsTheBestAndRestartPlaysTheSameDifficulty()
        {
            // The stored best is 3, so the two-star win below must not lower it.
            Save("70001", 3);
            EnterMeleeI();
            DestroyTheCore();
            Run("wait 3");
            string screen = Screen();
            Assert.Contains("[UIActivityResult]", screen);
            Assert.Contains("StarWin/Star2", screen);
            Assert.DoesNotContain("StarWin/Star3", screen);
            // Two stars pay 70%: 324 × 0.7 = 226.8 and 61 × 0.7 = 42.7, saved as 226 and 42;
            // stamina is 60 - 2 - 4 = 54.
            Assert.Contains("jiangli/percent: \"70%\"", screen);
            Assert.Equal(226, PlayerPrefs.GetInt("50001"));
            Assert.Equal(42, PlayerPrefs.GetInt("50002"));
            Assert.Equal(3, PlayerPrefs.GetInt("70001"));
            Assert.Equal(54, PlayerPrefs.GetInt("55001"));

            // A time-out raised after the result window is up must not pay a second time, so key
            // 50001 stays at 226.
            NotifyManager.RaiseEvent(EventTypes.TimeOut);
            Run("wait 3");
            Assert.Equal(226, PlayerPrefs.GetInt("50001"));

            // Restart replays the same difficulty: back in SceneActivity on a map drawn again from
            // 5001-5020, in the item-selection state.
            Run("click Restart", "wait 1");
            Assert.Equal("SceneActivity", Application.loadedLevelName);
            Assert.InRange(int.Parse(ModelBattlefield.Instance.CurMapID), 5001, 5020);
            Assert.Contains("[Battle] GS_Select_AttackItem", Screen());
        }

        [Fact]
        public void ALossPaysNothingAndReturnGoesBackToTheActivityWindow()
        {
            EnterMeleeI();
            // Forcing game over without destroying anything counts as a loss: no reward, no star
            // record, and only the entry cost taken (58 left).
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
            Run("wait 3");
            Assert.Contains("Fail: sprite fail", Screen());
            Assert.DoesNotContain("jiangli", Screen());
            Assert.Equal(0, PlayerPrefs.GetInt("50001"));
            Assert.Equal(0, PlayerPrefs.GetInt("70001"));
            Assert.Equal(58, PlayerPrefs.GetInt("55001"));

            // Return leaves the battle for SceneLevel with the activity window and the top bar
            // open again.
            Run("click BtnReturn", "wait 1");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            Assert.Contains("[UIActivity]", Screen());
            Assert.Contains("[UITopbar]", Screen());
        }

        [Fact]
        public void ThreeStarsPayTheWholeReward()
        {
            EnterMeleeI();
            // Destroying the whole castle gives three stars and the full 324 and 61; with no
            // record saved before, the best becomes 3.
            DestroyTheCastle();
            Run("wait 3");
            Assert.Contains("jiangli/percent: \"100%\"", Screen());
            Assert.Equal(324, PlayerPrefs.GetInt("50001"));
            Assert.Equal(61, PlayerPrefs.GetInt("50002"));
            Assert.Equal(3, PlayerPrefs.GetInt("70001"));
        }
    }
}
