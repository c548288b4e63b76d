/*
 * Plays each level's cut scene from its saved level and checks, at fixed points in simulated time,
 * which objects are active, which animator flags are set, which sounds were printed and how loud
 * the music is. Each test starts with Play, then alternates Do commands (wait, click, enter a
 * trigger) with assertions. The wait lengths put each check just after the step it expects. Shown
 * uses GameObject.Find, which finds only active objects, so a false Shown means the object is
 * inactive or absent.
 */
using UnityEngine;
using Xunit;

public class CutSceneTests : GameTest
{
    /// <summary>
    /// Reads a bool parameter from the Animator on the named object. Get returns null for an
    /// inactive object, so this throws on a hidden object rather than returning false.
    /// </summary>
    static bool Animated(string name, string flag) => Get(name).GetComponent<Animator>().GetBool(flag);

    [Fact]
    public void Level1SaysGoodbyeOnTheButtonThenHandsControlToThePlayer()
    {
        Play(1);
        // The music is held at 0.1 while the level 1 cut scene runs, and the same source is back
        // at 0.4 once it ends.
        Assert.Equal(0.1f, MusicVolume);
        Do("wait 1.3");
        Assert.True(Shown("Goodbye"));
        // At 1.3 s the Goodbye button is already found, but its scale has not yet reached one.
        // This check depends on the wait staying that short.
        Assert.NotEqual(Vector3.one, Get("Goodbye").transform.localScale);
        Do("click Goodbye");
        Assert.True(Animated("Daughter", "sayGoodBye") && Animated("Policeman", "sayGoodBye"));
        // By 8.1 s after the click the goodbye sequence is over: the player is on foot, the rider
        // is absent and the cut scene root is inactive.
        Do("wait 8.1");
        Assert.True(Printed("sound: baby says bye"));
        Assert.True(Shown("Player") && !Shown("Rider"));
        Assert.False(Shown("Level1CutScene"));
        Assert.Equal(0.4f, MusicVolume);
    }

    [Fact]
    public void Level2BriefingRunsByItselfAndTheArrestSeatsTheThief()
    {
        Play(2);
        // Level 2's briefing needs no input: within 10 s the salute sound is printed, the officer
        // and cut scene are gone and control is on the bike.
        Do("wait 10");
        Assert.True(Printed("sound: salute"));
        Assert.False(Shown("Level2CutScene") || Shown("Officer"));
        Assert.True(Shown("Rider"));
        Assert.Equal(0.4f, MusicVolume);
        // Entering the mount trigger with the bike and waiting 2 s puts the player on foot before
        // the arrest trigger is entered. 2.3 s later the arrest camera and cop are active.
        Do("enter MountPoint Bike", "wait 2", "enter Level2CutScene1 Player", "wait 2.3");
        Assert.True(Shown("ArrestCamera") && Shown("Cop") && !Shown("Rider"));
        Do("wait 5.5");
        // 5.5 s later the standing thief has been replaced by the seated one. 2.1 s after that,
        // the camera and trigger are gone and the rider is back.
        Assert.True(Shown("SeatedThief") && !Shown("Thief"));
        Do("wait 2.1");
        Assert.False(Shown("ArrestCamera") || Shown("Level2CutScene1"));
        Assert.True(Shown("Rider"));
    }

    [Fact]
    public void Level4WitnessTalksThenControlReturnsOnFoot()
    {
        Play(4);
        // Level4CutScene1 and then Level4CutScene are entered. 2.3 s later the talk camera and
        // witness are active and the player is hidden.
        Do("enter Level4CutScene1 Player", "enter Level4CutScene Player", "wait 2.3");
        Assert.True(Shown("TalkCamera") && Shown("Witness") && !Shown("Player"));
        Assert.True(Animated("Witness", "IsTalking"));
        Do("wait 10.2");
        Assert.True(Printed("sound: shopkeeper talks"));
        Assert.True(Shown("Player") && !Shown("Witness") && !Shown("TalkCamera"));
    }

    [Fact]
    public void Level5ArrestCompletesTheLevel()
    {
        Play(5);
        Do("enter Level5CutScene Player", "wait 4.3");
        // At 4.3 s the robber is in its arrest animation and the complete panel is still hidden.
        // Within the next 4.1 s the panel appears and the robber is removed.
        Assert.True(Animated("Robber", "IsArrest"));
        Assert.False(Shown("CompletePanel"));
        Do("wait 4.1");
        Assert.True(Shown("CompletePanel") && !Shown("Robber"));
    }

    [Fact]
    public void Level6IntroHandsOverToTheBikeAndTheOfficerSceneToThePlayer()
    {
        Play(6);
        // Level 6 opens in its intro camera without any trigger. The radio sound is printed by 1.6
        // s, and control passes to the rider by 5.6 s.
        Assert.True(Shown("IntroCamera"));
        Do("wait 1.6");
        Assert.True(Printed("sound: radio call"));
        Do("wait 4");
        Assert.True(Shown("Rider") && !Shown("IntroCamera"));
        Do("enter MountPoint Bike", "wait 2", "enter Level6CutScene2 Player", "wait 1.7");
        Assert.True(Shown("InjuredOfficer") && Shown("HelpCamera"));
        Do("wait 7");
        Assert.True(Shown("Player") && !Shown("InjuredOfficer") && !Shown("HelpCamera"));
    }

    [Fact]
    public void Level8StopsTheBikeForTheInformerThenRidesOn()
    {
        Play(8);
        Do("click Mount", "wait 2", "enter Level8CutScene Bike");
        // Entering the cut scene trigger on the bike makes its rigidbody kinematic for the
        // informer scene. 10.3 s later it is no longer kinematic and the rider is back.
        Assert.True(Get("Bike").GetComponent<Rigidbody>().isKinematic);
        Do("wait 3.3");
        Assert.True(Shown("Informer") && Shown("MeetCamera"));
        Do("wait 7");
        Assert.True(Shown("Rider") && !Shown("Informer"));
        Assert.False(Get("Bike").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void Level10ArrestsTheBossThenTheLastSceneAsksForARating()
    {
        Play(10);
        // The boss arrest runs 4.3 s plus 3.2 s and leaves the handcuffs. The second trigger then
        // brings up the rating dialog within 7.4 s, with the driver hidden.
        Do("enter Level10CutScene Player", "wait 4.3");
        Assert.True(Animated("Hostage", "IsFighting") && Animated("Boss", "IsArrest"));
        Do("wait 3.2");
        Assert.True(Shown("Player") && Shown("Handcuffs") && !Shown("Boss"));
        Do("enter Level10CutScene1 Player", "wait 7.4");
        Assert.True(Shown("RateDialog") && !Shown("Driver"));
    }
}
