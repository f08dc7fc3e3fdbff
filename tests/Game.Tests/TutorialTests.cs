/*
 * Plays the intro on a new save, then opens levels as the highest unlocked one to check which
 * tutorial windows appear and in what order. It also checks that the steps inside them act on the
 * game: picking and dropping troops, firing missiles, dragging the view and entering the activity.
 * Frontier writes the save that makes a level the frontier and opens its pick screen. Shown
 * reduces the screen dump to its bracketed window lines, so exact lists of open windows can be
 * compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The intro on a new save, and the tutorial windows that open on the frontier level (the
    /// highest open one) and at the events CtrGuidance names.
    /// </summary>
    public class TutorialTests : GameTest
    {
        /// <summary>Opens the level (1-based) as the frontier, with what its conditions ask for.</summary>
        void Frontier(int level)
        {
            // For level 3, this sets AC_Small_Level to 2 and keys "0" and "1" to 3 each. It also
            // saves 55001 as 60 and 10010001level as 2.
            Save("AC_Small_Level", level - 1);
            Save("55001", 60);
            Save("10010001level", 2);
            for (int i = 0; i < level - 1; i++) Save(i.ToString(), 3);
            Boot();
            // Clicking Level plus the number opens the pick screen. The 1 s wait lets the tutorial
            // window show.
            Run("click Start", "click Level" + level, "wait 1");
        }

        static string[] Shown()
        {
            // Keeps the trimmed lines that start with "[", so the open windows can be compared by
            // order and membership.
            return GamePlayer.Screen().Split('\n').Where(l => l.StartsWith("[")).Select(l => l.Trim()).ToArray();
        }

        [Fact]
        public void ANewSavePlaysTheIntroScriptThenShowsTheLevelMap()
        {
            // The intro runs in ScenePreview. Each tap advances a dialog line, two MaoShooter
            // troops attack, the retreat line comes after 20 s, and after the next tap every troop
            // flees.
            BootNew();
            Run("wait 3.5");
            Assert.Equal("ScenePreview", Application.loadedLevelName);
            Assert.Contains("\"主人，前面就是哥布林的城堡，派兵进攻吧！\"", Screen());
            Run("tap 480 320", "wait 3");
            Assert.Contains("\"哼，你们打不进来的！\"", Screen());
            Run("tap 480 320", "wait 3");
            Assert.Equal(2, Troops().Count(t => t.name == "MaoShooter(Clone)"));
            Run("wait 20");
            Assert.Contains("\"敌人太强了，快撤退！\"", Screen());
            Run("tap 480 320", "wait 3");
            Assert.All(Troops(), t => Assert.True(t.GetComponent<UnitAIFlee>().enabled));
            ViewUnit fallen = Troops().First();
            // A troop struck for 5000 stops fleeing.
            Core.MVC.NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, fallen.MyModel, 5000);
            Assert.False(fallen.GetComponent<UnitAIFlee>().enabled);
            // The intro ends in SceneLevel with the level window open, no dialog left and stamina
            // at 60 of 60.
            Run("wait 12");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            Assert.Contains("[UILevelWindow]", Screen());
            Assert.DoesNotContain("[Dialog]", Screen());
            Assert.Contains("topRight/Stamina/Count: \"60/60\"", Screen());
        }

        [Fact]
        public void TheFirstBattleLeadsThroughPickingStartingAndDropping()
        {
            Frontier(1);
            Assert.Contains("[Guidance1]", Shown());
            // Picks the first troop through the tutorial's own copy of the list.
            Run("click Right/First/Button", "click Guidance1/MilitoryList(Clone)/Item1");
            // The description's copy stands over the description, in the tutorial with the list's copy.
            GameObject[] copies = Engine.LiveObjects().Where(o => o.name == "describe(Clone)" || o.name == "MilitoryList(Clone)").ToArray();
            // The description's copy must sit exactly on the original, and both copies must be
            // children of Guidance1.
            Assert.Equal(GameObject.Find("BottomLeft/SelectUI/describe").transform.position, copies.Single(o => o.name == "describe(Clone)").transform.position);
            Transform tutorial = GameObject.Find("Guidance1").transform;
            Assert.All(copies, o => Assert.True(o.transform.IsChildOf(tutorial)));
            Assert.Contains("Table/Item1/Count: \"10\"", Screen());
            // Starting moves the state to GS_Game_Play, and exactly these three window lines
            // remain, in this order.
            Run("click BottomLeft/Third/Button", "click StartGame(Clone)", "wait 0.5");
            Assert.Equal(GameState.GS_Game_Play, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Equal(new[] { "[UIGame]", "[UIGuidance2]", "[Battle] GS_Game_Play, time scale 1, attack 10010001" }, Shown());
            Run("click UIGuidance2/Item1(Clone)");
            // Four drops through the tutorial button make four troops and close UIGuidance2.
            for (int i = 0; i < 4; i++) Run("click Center/second/Button");
            Assert.Equal(4, Troops().Length);
            Assert.DoesNotContain("[UIGuidance2]", Shown());
        }

        [Theory]
        [InlineData(2, "[UIGuidance3]", "[UIGuidance7]")]
        [InlineData(3, "[UIGuidance4]", "[UIGuidance6]")]
        [InlineData(6, "[UIGuidance8]", "[UIGuidance7]")]
        [InlineData(7, "[UIGuidance9]", null)]
        [InlineData(9, null, "[UIGuidance15]")]
        [InlineData(11, "[UIGuidance11]", "[UIGridance12]")]
        public void EachFrontierLevelOpensItsWindowsOnPickingAndOnStarting(int level, string onPicking, string onStarting)
        {
            Frontier(level);
            // Window lines starting with "[UIGu" or "[UIGr" both count. The second prefix catches
            // the window named UIGridance12.
            string[] picking = Shown().Where(w => w.StartsWith("[UIGu") || w.StartsWith("[UIGr")).ToArray();
            Assert.Equal(onPicking == null ? new string[0] : new[] { onPicking }, picking);
            // Only one troop list is open while picking.
            Assert.DoesNotContain("MilitoryList(Clone)#2", Screen());
            Run("click SelectUI/MilitoryList/Item1", "click SelectUI/MilitoryList/Item2", "click BottomRight/StartGame", "wait 0.5");
            // Windows already open at picking are left out, so only those opened by StartGame are
            // compared. A null row value expects none.
            string[] starting = Shown().Where(w => (w.StartsWith("[UIGu") || w.StartsWith("[UIGr")) && !picking.Contains(w)).ToArray();
            Assert.Equal(onStarting == null ? new string[0] : new[] { onStarting }, starting);
        }

        [Fact]
        public void AClearedLevelShowsNoTutorial()
        {
            // Fight enters level 2 without the Frontier save, and no "[UIGu" window may open.
            Fight(2, 1);
            Assert.DoesNotContain(Shown(), w => w.StartsWith("[UIGu"));
        }

        [Fact]
        public void TheMissileTutorialFiresThroughItsButtonsAsTheBurstsLand()
        {
            Save("40000", 5);
            // Stocks 5 of missile1. UIGuidance9 must be closed before picking and starting, and
            // then UIGuidance5 opens.
            Frontier(7);
            Run("click UIGuidance9/Center/Button", "click SelectUI/MilitoryList/Item1", "click BottomRight/StartGame", "wait 0.5");
            Assert.Contains("[UIGuidance5]", Shown());
            Run("click UIGuidance5/missile1(Clone)");
            // Four shots through the tutorial's first button take the stock from 5 to 1. After the
            // bursts land within 4 s, the second button appears.
            for (int i = 0; i < 4; i++) Run("click Center/First/Button", "wait 0.2");
            Assert.Equal(1, PlayerPrefs.GetInt("40000"));
            Run("wait 4");
            Assert.Contains("Center/Second/Button: button", Screen());
        }

        [Fact]
        public void DraggingLeftThenRightClosesTheDragTutorial()
        {
            Frontier(9);
            Run("click SelectUI/MilitoryList/Item1", "click BottomRight/StartGame", "wait 0.5");
            Assert.Contains("UIGuidance15]", Screen());
            Assert.Contains("First: sprite hand", Screen());
            // A left drag from 600 to 300 swaps the hand hint to Second. A further left drag keeps
            // the tutorial open, and only a drag right closes it. A drag after it closes must log
            // no errors.
            Run("drag 600 300 300 300");
            Assert.Contains("Second: sprite hand", Screen());
            Run("drag 300 300 200 300");
            Assert.Contains("[UIGuidance15]", Shown());
            Run("drag 300 300 600 300");
            Assert.DoesNotContain("[UIGuidance15]", Shown());
            Run("drag 600 300 300 300");
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheResultAtLevelTenLeadsToTheActivityWhoseTutorialIsShownOnce()
        {
            Frontier(10);
            Run("click SelectUI/MilitoryList/Item1", "click BottomRight/StartGame", "wait 0.5");
            // Level 9 is saved before the core is destroyed, and the win raises it to 10.
            Save("AC_Small_Level", 9);
            DestroyTheCore();
            // Confirming the unlock opens Guidance14. Its Return shows the level window, and its
            // Activity button opens the activity together with Guidance13.
            Run("wait 3", "click UIUnlock/Button", "wait 1");
            Assert.Equal(10, PlayerPrefs.GetInt("AC_Small_Level"));
            Assert.Contains("[UIGuidance14]", Shown());
            Run("click UIGuidance14/BtnReturn(Clone)", "wait 1");
            Assert.Contains("[UILevelWindow]", Shown());
            Run("click UIGuidance14/bottomRight/BtnActivity(Clone)", "wait 0.5");
            Assert.Contains("[UIActivity]", Shown());
            Assert.Contains("[UIGuidance13]", Shown());

            // Choosing through Guidance13 sets ActivityGuidance to 1 and loads SceneActivity.
            // After returning through pause, the activity opens without Guidance13.
            Run("click UIGuidance13/JinZhan(Clone)", "click UIGuidance13/DiafficultyItem1(Clone)", "wait 1");
            Assert.Equal(1, PlayerPrefs.GetInt("ActivityGuidance"));
            Assert.Equal("SceneActivity", Application.loadedLevelName);
            Run("click PauseGame", "click Center/Return", "wait 1");
            Assert.Contains("[UIActivity]", Shown());
            Assert.DoesNotContain("[UIGuidance13]", Shown());
        }
    }
}
