/*
 * Plays battles through scripted input and checks the rendered screen text, the game-state
 * manager, the battlefield model and saved PlayerPrefs keys. Most tests go through EnterLevel,
 * which saves the level reached and clicks that level's tile, and then choose an item and start;
 * the remaining ones drive the prefab pool or the battlefield model straight after Boot. Stamina
 * is key 55001 and diamonds key 50000, as the exchange test's arithmetic shows.
 */
using System.Linq;
using Core.Asset;
using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : GameTest
    {
        /// <summary>
        /// Clicks tile Level(level + 1), so EnterLevel(0) clicks Level1; it returns the Run log so
        /// callers can check what was printed while entering, such as the intro movie.
        /// </summary>
        string EnterLevel(int level)
        {
            Save("AC_Small_Level", level);
            Boot();
            return Run("click Start", "click Level" + (level + 1), "wait 1");
        }

        [Fact]
        public void APlayableTileEntersTheBattlefieldBuiltFromTheMapRow()
        {
            Assert.Contains("[Device] movie manhua1.mp4", EnterLevel(0));
            Assert.Equal("SceneBattlefield", Application.loadedLevelName);
            string screen = Screen();
            Assert.Contains("[UIGame]", screen);
            Assert.DoesNotContain("[UILevelWindow]", screen);
            Assert.Contains("[Battle] GS_Select_AttackItem", screen);
            // The buildings and units listed, with their positions and hit points, are built from
            // the map row of level 0; two goblins of one kind can differ in life (400 and 529).
            Assert.Contains("building Room at (51, 0): core 200/200 left wall 200/200 right wall 200/200 ceiling 200/200", screen);
            Assert.Contains("building Room at (57, 0)", screen);
            Assert.Contains("building ArcherTower at (63, 0): core 190/190", screen);
            Assert.Contains("unit 10020001 GeBulin at (58, 4): life 400/400", screen);
            Assert.Contains("unit 10020011 GeBulin at (52, 4): life 529/529", screen);
        }

        [Fact]
        public void TheGameWindowShowsGoalsCostBossAndTheAttackBar()
        {
            // Key 40000 holds the count of missile1: saving 3 shows Count "3" while missile2 shows
            // "0".
            Save("40000", 3);
            EnterLevel(3);
            string screen = Screen();
            Assert.Contains("Target1/Text: \"摧毁整体建筑   0%/100%\"", screen);
            Assert.Contains("Target2/Text: \"摧毁主城   0/1\"", screen);
            Assert.Contains("Target3/Text: \"鹅大厨存活数量", screen);
            Assert.Contains("BottomRight/StartGame/Stamina/count: \"6\"", screen);
            Assert.Contains("BottomRight/BuildLevel/Level: \"1\"", screen);
            Assert.Contains("MilitoryList/Item1/Icon: sprite UI_Icon_Penguin", screen);
            Assert.Contains("MilitoryList/Item1/Count: \"10\"", screen);
            Assert.Contains("MilitoryList/Item2/Icon: sprite UI_Icon_Cat", screen);
            Assert.Contains("MilitoryList/Item2/Count: \"5\"", screen);
            // The level 3 list holds only two troop kinds, penguins (10) and cats (5), so no third
            // item is drawn.
            Assert.DoesNotContain("MilitoryList/Item3", screen);
            Assert.Contains("Table/missile1/Count: \"3\"", screen);
            Assert.Contains("Table/missile2/Count: \"0\"", screen);

            // Choosing a troop puts it into the first table slot with its description; clicking
            // that slot takes it back out and clears the list selection.
            Run("click MilitoryList/Item2");
            Assert.Contains("Table/Item1/Icon: sprite UI_Icon_Cat", Screen());
            Assert.Contains("SelectUI/describe: \"海盗猫", Screen());
            Run("click Table/Item1");
            Assert.DoesNotContain("Table/Item1", Screen());
            Assert.DoesNotContain("MilitoryList/Item2/Select", Screen());
        }

        [Fact]
        public void StartTakesStaminaAndChoosingAnItemArmsIt()
        {
            Save("40000", 3);
            EnterLevel(0);
            int stamina = PlayerPrefs.GetInt("55001");
            // Starting with no item chosen keeps the item-selection state and shows an error
            // instead.
            Run("click StartGame");
            Assert.Equal(GameState.GS_Select_AttackItem, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Contains("[ErrorMessage]", Screen());

            Run("click MilitoryList/Item1", "click StartGame");
            // Starting with an item takes 5 stamina here and arms that item: AttackID becomes its
            // id 10010001.
            Assert.Equal(stamina - 5, PlayerPrefs.GetInt("55001"));
            Assert.Equal(GameState.GS_Game_Play, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Equal(10010001, ModelBattlefield.Instance.AttackID);
            Assert.DoesNotContain("BottomRight/StartGame", Screen());
            Assert.Contains("Top/BossHp/Head: sprite UI_Icon_gblin1", Screen());

            // After picking missile1 and a 1.1 s wait, the missile key 40000 is the attack id, the
            // slot is marked selected and the camera sits at (50, 15, -40).
            Run("click Table/missile1", "wait 1.1");
            Assert.Equal(40000, ModelBattlefield.Instance.AttackID);
            Assert.Contains("Table/missile1/Select", Screen());
            Assert.Equal(new Vector3(50, 15, -40), Camera.main.transform.position);
        }

        [Fact]
        public void ShortStaminaOffersTheExchangeAndDiamondsBuyIt()
        {
            // 5 stamina is not enough to start here, so the exchange window opens instead; buying
            // 30 stamina for 30 diamonds gives 5 + 30 = 35 stamina and 40 - 30 = 10 diamonds.
            Save("55001", 5); Save("50000", 40);
            EnterLevel(1);
            Run("click MilitoryList/Item1", "click StartGame", "wait 0.5");
            string screen = Screen();
            Assert.Contains("[UIExchangeStamina]", screen);
            Assert.Contains("message/staminaCount: \"30\"", screen);
            Assert.Contains("message/diamondCount: \"30\"", screen);
            Assert.Equal(GameState.GS_Select_AttackItem, ToolSingleton<ManagerGameState>.Instance.GetState);

            Run("click BtnSure", "wait 0.5");
            Assert.Equal(35, PlayerPrefs.GetInt("55001"));
            Assert.Equal(10, PlayerPrefs.GetInt("50000"));
            Assert.DoesNotContain("[UIExchangeStamina]", Screen());
        }

        [Fact]
        public void TooFewDiamondsOpenTheShopAndLeaveStaminaAndDiamondsAsTheyAre()
        {
            // 29 is one short of the 30-diamond price, so confirming opens the shop on diamonds
            // and both values stay as they were.
            Save("55001", 5); Save("50000", 29);
            EnterLevel(1);
            Run("click MilitoryList/Item1", "click StartGame", "wait 0.5", "click BtnSure", "wait 0.5");
            Assert.Equal(5, PlayerPrefs.GetInt("55001"));
            Assert.Equal(29, PlayerPrefs.GetInt("50000"));
            Assert.Contains("[UIShop]", Screen());
            Assert.Contains("Center/explain: \"钻石\"", Screen());
        }

        [Fact]
        public void PauseStopsTimeAndItsButtonsResumeRestartAndReturn()
        {
            EnterLevel(2);
            Run("click MilitoryList/Item1", "click StartGame", "click PauseGame", "wait 0.5");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(GameState.GS_Game_Pause, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Contains("Center/Level: \"第3关\"", Screen());
            // The sound button in the pause window saves SoundSet as 0 (read with a default of 1)
            // and swaps its sprite.
            Run("click Center/BtnSound");
            Assert.Equal(0, PlayerPrefs.GetInt("SoundSet", 1));
            Assert.Contains("Center/BtnSound: button sprite icon_9", Screen());

            Run("click Center/Continue", "wait 0.5");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(GameState.GS_Game_Play, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.DoesNotContain("[UIPause]", Screen());

            // Restart from pause puts timeScale back to 1, rebuilds the castle and returns to item
            // selection with the Start button shown again.
            Run("click PauseGame", "wait 0.5", "click Center/Restart", "wait 1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(GameState.GS_Select_AttackItem, ToolSingleton<ManagerGameState>.Instance.GetState);
            Assert.Contains("BottomRight/StartGame: button", Screen());
            Assert.Contains("building ArcherTower", Screen());

            Run("click MilitoryList/Item1", "click StartGame", "click PauseGame", "wait 0.5", "click Center/Return", "wait 1");
            Assert.Equal("SceneLevel", Application.loadedLevelName);
            Assert.Contains("[UILevelWindow]", Screen());
            Assert.DoesNotContain("[UIGame]", Screen());
            // After Return the castle model is cleared and an attack-id change no longer reaches
            // the battlefield model, so AttackID does not become 40001.
            Assert.Null(ModelBattlefield.Instance.modelCastle);
            NotifyManager.RaiseEvent(EventTypes.ChangeAttackID, 40001);
            Assert.NotEqual(40001, ModelBattlefield.Instance.AttackID);
        }

        [Fact]
        public void GameOverEndsTheBattleAndTheUnitsCheer()
        {
            EnterLevel(0);
            Run("click MilitoryList/Item1", "click StartGame");
            // Setting NextState alone is enough: IsGameOver is already true with no frame run, and
            // an active unit on layer 11 is playing its win animation on track 0.
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
            Assert.True(ManagerBattlefield.Instance.IsGameOver);
            ViewUnit unit = Engine.LiveObjects().First(o => o.activeInHierarchy && o.layer == 11).GetComponent<ViewUnit>();
            Assert.Equal("win", unit.myAnimation.state.GetCurrent(0).animation.name);
        }

        [Fact]
        public void ThePoolHandsBackReclaimedInstancesAndCleanDestroysThem()
        {
            Boot();
            AssetPrefabFactory pool = ToolSingleton<AssetPrefabFactory>.Instance;
            GameObject a = pool.GetAsset("Military/Prefab/HpBar");
            Assert.True(a.activeSelf);
            // Reclaiming with a 1 s delay leaves the instance active at 0.5 s and hidden by 1.1 s;
            // it then waits in the pool, so GetInvisibleAsset hands back that same hidden object,
            // and GetAsset, with it taken, makes a new one.
            pool.ReclaimAsset("Military/Prefab/HpBar", a, 1f);
            Run("wait 0.5");
            Assert.True(a.activeSelf);
            Run("wait 0.6");
            Assert.False(a.activeSelf);
            Assert.Same(a, pool.GetInvisibleAsset("Military/Prefab/HpBar"));
            Assert.False(a.activeSelf);
            GameObject b = pool.GetAsset("Military/Prefab/HpBar");
            Assert.NotSame(a, b);
            // Clean destroys both instances; after a short wait both compare equal to null, as
            // destroyed UnityEngine objects do.
            pool.Clean();
            Run("wait 0.1");
            Assert.True(a == null && b == null);
        }

        [Fact]
        public void InventoryAndCastleComeFromTheMapRow()
        {
            Boot();
            // Init reads map row "1020" with no scene loaded: item counts come from that row, and
            // an id the row does not list, 10010007, counts 0.
            ModelBattlefield.Instance.Init("1020");
            ModelInventory inventory = ModelBattlefield.Instance.modelInventory;
            Assert.Equal(10, inventory.GetCount(10010001));
            Assert.Equal(5, inventory.GetCount(10010006));
            Assert.Equal(0, inventory.GetCount(10010007));
            Assert.Equal("UI_Icon_Bear_dun", inventory.GetIcon(10010006));
            ModelCastle castle = ModelBattlefield.Instance.modelCastle;
            Assert.Equal(3, castle.modelRoomList.Count);
            Assert.Single(castle.modelDefenseList);
            Assert.Equal(new Vector3(45, 0, 0), castle.modelRoomList[2].InitPos);
            Assert.Equal(new Vector3(58, 4, 0), castle.modelMilitoryList[0].initPosition);
            Assert.Equal(10020003, castle.GetBossId());
        }
    }
}
