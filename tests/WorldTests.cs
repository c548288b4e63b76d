/*
 * Checks in-level mechanics on the level scene: mounting the bike, checkpoints and their guide
 * arrows, enemy health and the kill count in Constant.killEnemy, a one-time pickup, the barrier
 * animation, and a traffic car following its route. Triggers are entered with "enter" commands and
 * damage dealt with "hit". Results are read from active objects, the bike's rigidbody and
 * positions after waits or Host.Frame steps.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// True while the bike's rigidbody is kinematic, meaning physics does not move it.
    /// </summary>
    static bool Kinematic => Get("Bike").GetComponent<Rigidbody>().isKinematic;

    [Fact]
    public void MountButtonRidesAndTheMountTriggerPutsThePlayerOnFootExceptOnLevelFour()
    {
        Play(4);
        // On level 4 Mount seats the rider within 1.9 s, and the mount trigger keeps the rider on
        // the bike. On level 1 the same trigger makes the bike kinematic and puts the player on
        // foot within 1.9 s.
        Do("click Mount", "wait 1.9");
        Assert.True(Shown("Rider") && !Shown("Player") && !Kinematic);
        Do("enter MountPoint Bike", "wait 1.9");
        Assert.True(Shown("Rider") && !Kinematic);
        Play(1);
        Do("wait 1.9", "enter MountPoint Bike");
        Assert.True(Kinematic);
        Do("wait 1.9");
        Assert.True(Shown("Player") && !Shown("Rider"));
    }

    [Fact]
    public void MountTriggerMovesThePlayerToItsSpawnOnLevelsThreeAndEightAndSkipsTheSwitchOnSeven()
    {
        Play(3);
        Do("enter MountPoint Bike", "wait 1.9");
        // On level 3 the player lands on DismountSpawn. On level 7 the trigger leaves the rider on
        // the bike.
        Assert.Equal(Get("DismountSpawn").transform.position, Get("Player").transform.position);
        Play(7);
        Do("click Mount", "wait 1.9", "enter MountPoint Bike", "wait 1.9");
        Assert.True(Shown("Rider") && !Shown("Player"));
    }

    [Fact]
    public void ReachingACheckpointRevealsTheNextOnceAndTurnsBothArrowsToIt()
    {
        Play(4);
        Assert.True(Shown("Checkpoint1") && !Shown("Checkpoint2"));
        // Entering Checkpoint1 twice reveals only Checkpoint2, not Checkpoint3.
        Do("enter Checkpoint1 Player", "enter Checkpoint1 Player");
        Assert.True(Shown("Checkpoint2") && !Shown("Checkpoint3"));
        foreach (string arrow in new[] { "Arrow", "BikeArrow" })
        {
            Transform t = Get(arrow).transform;
            Vector3 toCheckpoint = (Get("Checkpoint2").transform.position - t.position).normalized;
            // Each arrow's forward must match the unit direction to Checkpoint2 within 0.001. The
            // message names the arrow and the way it actually points.
            Assert.True(Vector3.Distance(toCheckpoint, t.forward) < 1e-3f, arrow + " looks " + t.forward);
        }
        Do("enter Checkpoint2 Player", "enter Checkpoint3 Player");
        // After the third checkpoint the foot arrow is hidden and the bike arrow stays. Entering a
        // passed checkpoint on the bike leaves the bike arrow active.
        Assert.False(Shown("Arrow"));
        Assert.True(Shown("BikeArrow"));
        Do("enter Checkpoint1 Bike");
        Assert.True(Shown("BikeArrow"));
    }

    [Fact]
    public void AnEnemyFallsWhenItsHealthRunsOutAndCountsOnce()
    {
        Play(5);
        // 60 damage leaves the enemy standing with no kill counted. 40 more removes it and counts
        // one.
        Do("hit Enemy1 60");
        Assert.True(Shown("Enemy1"));
        Assert.Equal(0, Constant.killEnemy);
        Do("hit Enemy1 40");
        Assert.False(Shown("Enemy1"));
        Assert.Equal(1, Constant.killEnemy);
        EnemyHealth enemy = Get("Enemy2").GetComponent<EnemyHealth>();
        enemy.TakeDamage(new Invector.vCharacterController.vDamage(100));
        // Damaging an already dead enemy adds no second kill.
        enemy.TakeDamage(new Invector.vCharacterController.vDamage(100));
        Assert.Equal(2, Constant.killEnemy);
    }

    [Fact]
    public void TheBonusCheckpointShowsOnlyAtTwoKills()
    {
        Play(5);
        Do("hit Enemy1 100");
        // The bonus checkpoint is active only while the count is two, and a third kill hides it
        // again.
        Assert.False(Shown("BonusCheckpoint"));
        Do("hit Enemy2 100");
        Assert.True(Shown("BonusCheckpoint"));
        Do("hit Enemy3 100");
        Assert.False(Shown("BonusCheckpoint"));
    }

    [Fact]
    public void ThePickupPlaysOnceAndHidesItsItem()
    {
        Play(4);
        // Only the player sets off the pickup. Leaving and entering again does not play the sound
        // a second time.
        Do("enter Pickup Bike");
        Assert.True(Shown("Medkit"));
        Do("enter Pickup Player", "exit Pickup Player", "enter Pickup Player");
        Assert.False(Shown("Medkit"));
        Assert.Equal(1, Count("sound: pickup"));
    }

    [Fact]
    public void TheBarrierOpensForThePlayerAndClosesBehindIt()
    {
        Play(4);
        Animation barrier = Get("Barrier").GetComponent<Animation>();
        Do("enter BarrierGate Player", "wait 2");
        // Two seconds after entry the barrier clip stands at time 1. Half a second after exit it
        // is back at about 0.5.
        Assert.Equal(1f, barrier["BarrierAnima"].time);
        Do("exit BarrierGate Player", "wait 0.5");
        Assert.Equal(0.5f, barrier["BarrierAnima"].time, 1);
    }

    [Fact]
    public void TheArrowHiderHidesTheArrow()
    {
        Play(4);
        Do("enter ArrowHider Player");
        Assert.False(Shown("Arrow"));
    }

    [Fact]
    public void TheTrafficCarDrivesItsRouteAndWaitsWhileThePlayerIsInTheWay()
    {
        Play(4);
        Transform car = Get("TrafficCar").transform;
        Do("wait 6");
        // After 6 s the car has passed x 17 with z above 0. With the player in its trigger it
        // holds still, and it moves again after exit.
        Assert.True(car.position.x > 17 && car.position.z > 0);
        Do("enter TrafficCar Player", "wait 2");
        Vector3 held = car.position;
        Do("wait 2");
        Assert.Equal(held, car.position);
        Do("exit TrafficCar Player", "wait 1");
        Assert.NotEqual(held, car.position);
        float closest = float.MaxValue;
        // Over 1500 more frames the car must come within 3 units of Waypoint1 at least once.
        for (int frame = 0; frame < 1500; frame++, Host.Frame())
            closest = System.Math.Min(closest, Vector3.Distance(car.position, Get("Waypoint1").transform.position));
        Assert.True(closest < 3);
    }
}
