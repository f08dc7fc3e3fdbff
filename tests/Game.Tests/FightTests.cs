/*
 * Plays real battles through Fight and screen taps, then drives them by raising the game's events
 * (attacks, freezes) directly through NotifyManager and checks models, views and the screen. Room
 * finds a castle room by its starting x in ModelBattlefield. ViewOf finds the one live object
 * whose View shows a given model, so a test can strike a wall in the model and see its view hide.
 * The checks cover dropping troops, refused taps, each troop kind's attack, block destruction and
 * collapse, gold robbery, the boss bar, freezing and death.
 */
using System.Linq;
using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The fight: the camera sees x 24..76 and y -5..29 of the battlefield, so "tap 200 250" is at
    /// about (34.8, 8.2), left of the castle, whose rooms stand at x 45 (from map 1020 on), 51 and 57.
    /// </summary>
    public class FightTests : GameTest
    {
        static ModelBuilding Room(float x)
        {
            // First throws when no room starts at that x, so a map without a room there fails here
            // rather than at a later check.
            return ModelBattlefield.Instance.modelCastle.modelRoomList.First(r => r.InitPos.x == x);
        }

        static GameObject ViewOf(Model model)
        {
            // Single throws unless exactly one live object shows this model.
            return Engine.LiveObjects().Single(o => o.GetComponent<View>() != null && o.GetComponent<View>().MyModel == model);
        }

        [Fact]
        public void ATapDropsTheChosenTroopThereTakesItsStockAndStartsTheCountdown()
        {
            Fight(4, 1);
            Assert.DoesNotContain("Top/Countdown/Num", Screen());
            // Pixel (200, 250) at 0.0541 units per pixel from the corner (24.02, -5.32) lands at
            // about (34.8, 8.2).
            Run("tap 200 250", "wait 0.1");
            ViewUnit troop = Assert.Single(Troops());
            Assert.Equal("PenguinWarrior(Clone)", troop.name);
            Assert.Equal(34.8f, troop.transform.position.x, 1);
            Assert.Equal(1, ModelBattlefield.Instance.modelMilitary.UnitCount());
            string screen = Screen();
            Assert.Contains("Table/Item1/Count: \"9\"", screen);
            // The countdown appears only with the first drop, starting at 180, and the stock of
            // item 1 drops from 10 to 9.
            Assert.Contains("Top/Countdown/Num: \"180\"", screen);
            Run("wait 2");
            // Two seconds after the drop the troop has fallen from about y 8.2 to the ground.
            Assert.Equal(0f, troop.transform.position.y, 1);
        }

        [Fact]
        public void TapsAreRefusedBeforeStartNearTheCastleNearTheGroundOverAWindowAndAfterTheEnd()
        {
            Save("AC_Small_Level", 3); Save("55001", 60);
            Boot();
            // A troop is chosen but StartGame has not been clicked, so the tap drops nothing.
            Run("click Start", "click Level4", "wait 1", "click MilitoryList/Item1", "tap 200 250");
            Assert.Empty(Troops());

            // (545, 181) is about (53.5, 4.5), among the castle's rooms near x 51. The refusal
            // shows its message and the grid marker around the buildings.
            Run("click StartGame", "wait 0.5", "tap 545 181");
            Assert.Empty(Troops());
            Assert.Contains("\"距离建筑物太近\"", Screen());
            Assert.Contains(Engine.LiveObjects(), o => o.name == "NonemptyGridAround(Clone)" && o.activeInHierarchy);
            // (200, 40) is about (34.8, -3.2), below ground level, so the tap is refused with the
            // ground message.
            Run("tap 200 40");
            Assert.Empty(Troops());
            Assert.Contains("\"距离地面太近\"", Screen());

            Run("click PauseGame", "wait 0.5", "tap 200 250");
            Assert.Empty(Troops());
            Run("click Center/Continue", "wait 0.5");
            // The game is forced into the over state, so the last tap is refused. The stock of
            // item 1 stays at 10 because no tap in this test dropped anything.
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
            Run("tap 200 250");
            Assert.Empty(Troops());
            Assert.Contains("Table/Item1/Count: \"10\"", Screen());
        }

        [Theory]
        [InlineData(1, typeof(UnitAIMeleeAttack), "tap 200 250")]
        [InlineData(2, typeof(UnitAIRangedAttack), "tap 200 250")]
        [InlineData(4, typeof(UnitAIHedgehogAttack), "tap 200 250")]
        [InlineData(5, typeof(UnitAIMeleeAttack), "tap 397 228")]
        [InlineData(6, typeof(UnitAIPunchAttack), "tap 200 250")]
        public void EachTroopKindGoesForTheCastleAsItsViewChainsIt(int item, System.Type attack, string tap)
        {
            // Level 46 has a room at x 45. Each of the castle's goblins takes a 5000 hit, so
            // nothing stops the troop on its way.
            Fight(46, item);
            ModelBuilding room = Room(45);
            foreach (ModelUnit goblin in ModelBattlefield.Instance.modelCastle.modelMilitoryList)
                NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, goblin, 5000);
            // (397, 228) is about (45.5, 7.0), over the room at x 45, so item 5 lands on its
            // ceiling while the other kinds reach its left wall.
            Run(tap, "wait 12");
            ViewUnit troop = Assert.Single(Troops());
            Assert.IsType(attack, troop.GetComponents<UnitAIAttack>().Single());
            ModelBlock hit = item == 5 ? (ModelBlock)room.theCeiling : room.leftWall;
            Assert.True(hit.crtLife < hit.maxLife, troop.name + " did not hit the room");
            Assert.Contains("building Room at (45, 0): core", Screen());
        }

        [Fact]
        public void ABlockAtZeroIsDestroyedAndARoomWithoutSupportCollapsesWithAShake()
        {
            Fight(4, 1);
            ModelBuilding room = Room(51);
            Vector3 origin = ManagerBattlefield.Instance.transform.position;
            // A 5000 hit takes the left wall to 0 at once. Its view hides and the grid cell it
            // held at (51.5, 0.5) has no model.
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, room.leftWall, 5000);
            Run("wait 0.1");
            Assert.Contains("building Room at (51, 0): core 200/200 left wall 0/200 right wall 200/200 ceiling 200/200", Screen());
            Assert.False(ViewOf(room.leftWall).activeInHierarchy);
            Assert.Null(ModelBattlefield.Instance.modelGrid.GetGridInfoByPos(new Vector3(51.5f, 0.5f)).ItemList.FirstOrDefault().ItemModel);

            NotifyManager.RaiseEvent(EventTypes.UnitAttack, room.theCore, 5000);
            // With the core gone the ceiling still stands, held up by the right wall.
            Assert.True(ViewOf(room.theCeiling).activeInHierarchy);
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, room.rightWall, 5000);
            Run("wait 0.1");
            // Losing its last wall brings the room down: the battlefield shakes, and 3 seconds
            // later the ceiling is hidden and the battlefield is back at its origin.
            Assert.NotEqual(origin, ManagerBattlefield.Instance.transform.position);
            Run("wait 3");
            Assert.False(ViewOf(room.theCeiling).activeInHierarchy);
            Assert.Equal(origin, ManagerBattlefield.Instance.transform.position);
        }

        [Fact]
        public void HittingARoomWithGoldRobsItInProportionToTheLifeLost()
        {
            Fight(4, 1);
            ModelCoreRoom core = (ModelCoreRoom)Room(51).theCore;
            int gold = RoomsData.Instance().getInt(1, 10001, "gold");
            int defence = RoomsData.Instance().getInt(1, 10001, "defens");
            // The blow is the defence plus 50, so the core loses exactly 50 of its 200 life. The
            // gold robbed is the share of life lost: gold − gold·150/200, so 400 gold gives 400 −
            // 300 = 100.
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, core, 50 + defence);
            int robbed = gold - (int)((float)(gold * 150) / 200);
            Assert.True(robbed > 0);
            Assert.Equal(robbed, ModelBattlefield.Instance.modelRecord.SpoilsGoldGet);
            Run("wait 1");
            Assert.Contains("TopRight/ItemGold/Count: \"" + robbed + "\"", Screen());
            // A blow of 1 still takes 1 life, leaving 149.
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, core, 1);
            Assert.Equal(150 - 1, core.crtLife);
        }

        [Fact]
        public void TheCastlesGoblinsFightTheTroopsAndTheBossBarFollowsTheBoss()
        {
            Fight(4, 1);
            Run("tap 200 250", "wait 5");
            ViewUnit troop = Assert.Single(Troops());
            ModelUnit goblin = ModelBattlefield.Instance.modelCastle.modelMilitoryList.First(u => u.UnitID == "10020011");
            ModelUnit boss = ModelBattlefield.Instance.modelCastle.modelMilitoryList.First(u => u.UnitID == "10020004");
            // After 5 seconds the troop and goblin 10020011 have both lost life fighting each
            // other.
            Assert.True(((ModelUnit)troop.MyModel)._life < 70);
            Assert.True(goblin._life < goblin._maxLife);

            NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, boss, 350);
            NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, goblin, 350);
            // Each bar of the boss holds 100 life, so the bar value is life mod 100 over 100; 1234
            // life shows 0.34.
            Assert.Contains("Top/BossHp/Bar: value " + (boss._life % 100 / 100f).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), Screen());
            // On a bar boundary the front bar is a full lower bar.
            NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, boss, boss._life % 100 + int.Parse(TemplateMilitary.Instance().get(10020004, 0, "defens")));
            // The previous blow took life mod 100 plus the boss's defence, so the boss's life now
            // sits on a multiple of 100.
            Assert.Equal(0, boss._life % 100);
            Assert.Contains("Top/BossHp/Bar: value 1.00", Screen());
        }

        [Fact]
        public void ATroopFrozenInTheAirFallsOnAfterTheThaw()
        {
            Fight(4, 1);
            Run("tap 200 250", "wait 0.1");
            ViewUnit troop = Assert.Single(Troops());
            // Freezes the troop for 0.5 seconds while it is still in the air.
            NotifyManager.RaiseEvent(EventTypes.UnitStopMove, troop.MyModel, 0.5f);
            float y = troop.transform.position.y;
            Run("wait 0.4");
            // The troop is still in place at 0.4 seconds. By 0.6 seconds the freeze is over and it
            // falls, with its fall AI on and its attack off.
            Assert.Equal(y, troop.transform.position.y);
            Run("wait 0.2");
            Assert.True(troop.GetComponent<UnitAIFall>().enabled);
            Assert.False(troop.GetComponent<UnitAIMeleeAttack>().enabled);
            Assert.True(troop.transform.position.y < y);
        }

        [Fact]
        public void ATroopAtZeroLifeDiesLeavesItsDeathEffectAndTheCountGoesDown()
        {
            Fight(4, 1);
            Run("tap 200 250", "wait 1");
            ViewUnit troop = Assert.Single(Troops());
            // A blow of 3 leaves 69 life.
            NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, troop.MyModel, 3);
            Assert.Equal(69, ((ModelUnit)troop.MyModel)._life);
            NotifyManager.RaiseEvent(EventTypes.UnitBeAttacked, troop.MyModel, 500);
            Run("wait 0.1");
            Assert.False(troop.isAlive);
            Assert.Empty(Troops());
            Assert.Equal(0, ModelBattlefield.Instance.modelMilitary.UnitCount());
            GameObject effect = Engine.LiveObjects().Single(o => o.name == "DeathEff(Clone)");
            Assert.True(effect.activeInHierarchy);
            // The death effect appears at the troop's last position and stays visible for less
            // than 5 seconds.
            Assert.Equal(troop.transform.position, effect.transform.position);
            Assert.Contains("Target3/Text: \"鹅大厨存活数量   9/1\"", Screen());
            Run("wait 5");
            Assert.False(effect.activeInHierarchy);
        }
    }
}
