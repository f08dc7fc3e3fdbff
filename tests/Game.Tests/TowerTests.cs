/*
 * Checks the castle's towers, the bomb room, the range display and the missiles. Each test starts
 * a fight through Battle, which kills the castle's goblins so only the defenses act, then drives
 * taps and waits and reads the unit models. Damage is read from _life against _maxLife and from
 * crtLife against maxLife. Effects are read from troop positions, the attack-speed flag and live
 * effect objects. Some tests skip input and raise NotifyManager events directly, such as
 * UnitAttack, UnitSubAttackSpeed and MissileExplode.
 */
using System.Collections.Generic;
using System.Linq;
using Core.MVC;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The castle's side. From map 1010 on the tower at x 63 changes with the map: levels 11-19 hold
    /// (as level 4) the archer, archibald, artillery, boxer, tornado, cannon, hailstone, timbo and bomb room.
    /// "tap 850 250" drops a troop at about x 70, right of the tower, where each of them reaches it (a
    /// fixed-direction tower fires to the right, over x 64 to 79).
    /// </summary>
    public class TowerTests : GameTest
    {
        /// <summary>Starts the level with the first troop and a missile of each kind, the castle's goblins gone, then runs the commands.</summary>
        void Battle(int level, params string[] commands)
        {
            // Stocks 1 of missile1 (40000) and 2 of missile2 (40001), the counts the missile tests
            // spend and check.
            Save("40000", 1); Save("40001", 2);
            Fight(level, 1);
            // ToArray takes a snapshot, so the loop is not walking the list if goblins are removed
            // as they die. Each goblin is sent 5000 damage.
            foreach (ModelUnit goblin in ModelBattlefield.Instance.modelCastle.modelMilitoryList.ToArray())
                NotifyManager.RaiseEvent(EventTypes.UnitAttackUnit, goblin, 5000);
            Run(commands);
        }

        [Theory]
        [InlineData(4, "tap 850 250", "hit")]
        [InlineData(12, "tap 850 250", "hit")]
        [InlineData(13, "tap 850 250", "hit")]
        [InlineData(14, "tap 850 250", "repel")]
        [InlineData(15, "tap 850 250", "hit")]
        [InlineData(16, "tap 850 250", "hit")]
        [InlineData(17, "tap 850 250", "slow")]
        [InlineData(18, "tap 850 250", "stop")]
        public void EveryTowerKindShootsTheTroopsInItsReachWithItsBullet(int level, string tap, string effect)
        {
            // The 0.1 s wait lets the dropped troop appear, so Single finds it and its starting x
            // can be recorded.
            Battle(level, tap, "wait 0.1");
            ViewUnit troop = Troops().Single();
            float x = troop.transform.position.x;
            // After four seconds in the tower's reach, each effect is checked. Hit and slow need
            // life below max. Repel also needs the troop more than 2 units right of where it
            // landed. Slow needs the attack-speed debuff. Stop only needs the effect_duyepao
            // object and no damage.
            Run("wait 4");
            ModelUnit model = (ModelUnit)troop.MyModel;
            if (effect != "stop") Assert.True(model._life < model._maxLife);
            if (effect == "repel") Assert.True(troop.transform.position.x > x + 2);
            if (effect == "slow") Assert.True(troop.isSubAttackSpeed());
            if (effect == "stop") Assert.Contains(Engine.LiveObjects(), o => o.name == "effect_duyepao(Clone)");
        }

        [Fact]
        public void AFireShotHitsATroopInItsPathOnce()
        {
            Battle(13, "tap 850 250", "wait 0.1");
            Model troop = Troops().Single().MyModel;
            List<float> hits = new List<float>();
            // Records the time of each hit on this troop only. Gaps above 1 s show that a passing
            // shot counts once, not on every frame it overlaps.
            NotifyManager.AddEventHandler(EventTypes.UnitBeAttacked, delegate(object[] objs) { if (objs[0] == troop) hits.Add(Time.time); });
            Run("wait 6");
            Assert.NotEmpty(hits);
            for (int i = 1; i < hits.Count; i++) Assert.True(hits[i] - hits[i - 1] > 1);
        }

        [Fact]
        public void ASlowedTroopWaitsItsIntervalAndThatPercentOfItBetweenBlows()
        {
            // Dropped at 200, the troop is out of every tower's reach (see
            // TowersIgnoreTroopsBeyondTheirRadius). The 8 s wait lets it start attacking before
            // the count begins.
            Battle(4, "tap 200 250", "wait 8");
            int blows = 0;
            NotifyManager.AddEventHandler(EventTypes.UnitAttack, delegate(object[] objs) { blows++; });
            // Per the test name, 50 is the percent added to the interval.
            NotifyManager.RaiseEvent(EventTypes.UnitSubAttackSpeed, Troops().Single().MyModel, 50, 60f);
            Run("wait 9");
            // 1.2 s and half of it: 9 s hold 4 or 5 blows.
            Assert.InRange(blows, 4, 5);
        }

        [Fact]
        public void TheTablesReadTheSameUnderACommaDecimalCulture()
        {
            // Switches the culture to comma decimals before booting, so any number the tables read
            // through the current culture would change. The asserts expect the same 3.2 move speed
            // and 1.5 s interval as under a dot culture.
            UseCommaDecimals();
            Battle(17, "tap 850 250", "wait 0.1");
            Assert.Equal(3.2f, ((ModelUnit)Troops().Single().MyModel).moveSpeed);
            Assert.Equal(1.5f, ((ModelCoreDefense)ModelBattlefield.Instance.modelCastle.modelDefenseList.Single().theCore).attackInterval);
        }

        [Fact]
        public void TowersIgnoreTroopsBeyondTheirRadius()
        {
            // Dropped at 200, far left, the troop is still at full life after 4 s.
            Battle(4, "tap 200 250", "wait 4");
            ModelUnit model = (ModelUnit)Troops().Single().MyModel;
            Assert.Equal(model._maxLife, model._life);
        }

        [Fact]
        public void AHitOnTheBombRoomsCoreArmsItAndItBlowsUpWithTheTroopsNearby()
        {
            // The 2 s wait brings the dropped troop near the bomb room.
            Battle(19, "tap 850 250", "wait 2");
            ModelDefense bomb = ModelBattlefield.Instance.modelCastle.modelDefenseList.Single();
            ModelUnit troop = (ModelUnit)Troops().Single().MyModel;
            int life = troop._life;
            // One point of damage on the core arms it. After 3 s the core and the left wall are at
            // 0, and the troop has lost life.
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, bomb.theCore, 1);
            Run("wait 3");
            Assert.Equal(0, bomb.theCore.crtLife);
            Assert.Equal(0, bomb.leftWall.crtLife);
            Assert.True(troop._life < life);

            // A troop between the bomb and a wall is pushed up to the wall.
            Battle(19, "tap 850 250", "wait 2");
            // The second Battle starts a new fight. The troop is placed at x 61.5, and the burst
            // pushes it to 61, compared to one decimal place.
            ViewUnit pushed = Troops().Single();
            pushed.transform.position = new Vector3(61.5f, 0.5f, pushed.transform.position.z);
            NotifyManager.RaiseEvent(EventTypes.UnitAttack, ModelBattlefield.Instance.modelCastle.modelDefenseList.Single().theCore, 1);
            Run("wait 0.1");
            Assert.Equal(61f, pushed.transform.position.x, 1);
        }

        [Fact]
        public void TappingATowerShowsItsRangeAndTappingElsewhereClearsIt()
        {
            // Level 4's circle is centred on (64, 3) and is 30 by 30, a radius of 15. Nothing
            // active on layer 10 may exist while it shows, and a tap elsewhere clears it within
            // 1.1 s.
            Battle(4, "tap 739 126");
            Assert.Contains("range circle at (64, 3), 30 by 30", Screen());
            Assert.DoesNotContain(Engine.LiveObjects(), o => o.activeInHierarchy && o.layer == 10);
            Run("tap 200 250", "wait 1.1");
            Assert.DoesNotContain("range ", Screen());

            Battle(13, "tap 739 126");
            // A rectangle 15 wide centred on 71.5 spans x 64 to 79. Level 14 shows a cone the size
            // of the circle.
            Assert.Contains("range rectangle at (71.5, 0), 15 by 3", Screen());
            Battle(14, "tap 739 126");
            Assert.Contains("range cone at (64, 3), 30 by 30", Screen());
        }

        [Fact]
        public void AMissileFliesFromTheLauncherAndBurstsOnTheCastle()
        {
            // Aiming waits 1.2 s after the selection, then the tap at 522 133 launches. The hero's
            // skeleton starts its attack animation and missile1's stock goes from 1 to 0.
            Battle(4, "click Table/missile1", "wait 1.2", "tap 522 133");
            Assert.Equal("attack", Engine.LiveObjects().Single(o => o.name == "zhujue(Clone)").GetComponentInChildren<SkeletonAnimation>().state.GetCurrent(0).animation.name);
            Assert.Equal(0, PlayerPrefs.GetInt("40000"));
            // After 3 s the burst has hurt both walls of the room at x 51 and left the next room,
            // at x 57, untouched.
            Run("wait 3");
            ModelBuilding room = ModelBattlefield.Instance.modelCastle.modelRoomList.First(r => r.InitPos.x == 51);
            Assert.True(room.leftWall.crtLife < room.leftWall.maxLife);
            Assert.True(room.rightWall.crtLife < room.rightWall.maxLife);
            ModelBuilding next = ModelBattlefield.Instance.modelCastle.modelRoomList.First(r => r.InitPos.x == 57);
            Assert.Equal(next.leftWall.maxLife, next.leftWall.crtLife);

            // With the stock now 0, the same tap opens the shop instead.
            Run("tap 522 133", "wait 0.5");
            Assert.Contains("[UIShop]", Screen());
        }

        [Fact]
        public void TheIceMissileFreezesAndATargetOutOfReachIsRefused()
        {
            // A tap at 960 640 is out of the launch range, so a refusal message shows and
            // missile2's stock stays 2. The later tap at 674 133 fires, and a frozen effect
            // appears.
            Battle(4, "click Table/missile2", "wait 1.2", "tap 960 640");
            Assert.Contains("\"超出投射范围\"", Screen());
            Assert.Equal(2, PlayerPrefs.GetInt("40001"));

            Run("tap 674 133", "wait 3");
            Assert.Contains(Engine.LiveObjects(), o => o.name == "FrozenEffect(Clone)" && o.activeInHierarchy);
        }

        [Fact]
        public void AMissileWithARadiusHitsAllAroundAndOneWithoutHitsOnlyItsNarrowBox()
        {
            // With no commands, Battle only kills the goblins. The missile then explodes through
            // the event, skipping launch and flight.
            Battle(4);
            ModelBuilding room = ModelBattlefield.Instance.modelCastle.modelRoomList.First(r => r.InitPos.x == 51);
            ModelMissile missile = new ModelMissile();
            missile.Init("40000", new Vector3(52.5f, 1.5f));
            // With radius 0, only the 1 by 1 box at (52.5, 1.5) counts. It reaches the left wall
            // and core of the room at x 51, but not its right wall or ceiling.
            missile.radius = 0; missile.width = 1; missile.height = 1;
            NotifyManager.RaiseEvent(EventTypes.MissileExplode, new Vector3(52.5f, 1.5f), missile);
            Assert.True(room.leftWall.crtLife < room.leftWall.maxLife && room.theCore.crtLife < room.theCore.maxLife);
            Assert.Equal(room.rightWall.maxLife, room.rightWall.crtLife);
            Assert.Equal(room.theCeiling.maxLife, room.theCeiling.crtLife);

            // The same missile with radius 3 also reaches the right wall and the ceiling.
            missile.radius = 3;
            NotifyManager.RaiseEvent(EventTypes.MissileExplode, new Vector3(52.5f, 1.5f), missile);
            Assert.True(room.rightWall.crtLife < room.rightWall.maxLife && room.theCeiling.crtLife < room.theCeiling.maxLife);
        }
    }
}
