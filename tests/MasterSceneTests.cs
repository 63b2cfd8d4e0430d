/*
 * Plays the MasterScene through Play's commands and checks walking, jumping and the follow camera,
 * the countdown and its endings, fish and the shop trade, time rewards and penalties, the pause
 * menu and the barrel's slowdown. Each test starts the scene with Run and chains Then, so time and
 * state accumulate within a test.
 */
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MasterSceneTests
{
    [Fact]
    public void CatWalksWithFootstepsAndCameraFollowsAndJumpsOnlyFromTheGround()
    {
        var output = Run("MasterScene", "move 0 1", "wait 1");
        var cat = Obj("Cat");
        // One second of full forward input must move the cat about one unit, and the camera must
        // sit exactly (0, 3, -6) from it.
        Assert.InRange(cat.transform.position.z, 0.95f, 1.1f);
        Assert.Equal(1, Get<Animator>("Cat").GetFloat("Speed"));
        Assert.Contains("audio: Cat plays footsteps", output);
        Assert.Equal(cat.transform.position + new Vector3(0, 3, -6), Obj("Main Camera").transform.position);
        Then("move 1 0", "wait 0.5");
        Assert.NotEqual(Vector3.forward, cat.transform.forward);
        Assert.Equal(0.3f, Get<Animator>("Cat").GetFloat("Speed"));

        // The second jump comes while airborne, so only one jump sound may play. After touching
        // Ground, the next jump must bring the vertical velocity from 30 to 60.
        output = Then("move 0 0", "jump", "jump");
        Assert.Single(Regex.Matches(output, "audio: Cat plays jump"));
        Assert.Equal(30, Get<Rigidbody>("Cat").velocity.y);
        Then("touch Cat Ground", "jump");
        Assert.Equal(60, Get<Rigidbody>("Cat").velocity.y);

        // A PlayerController added beside a single AudioSource must log no error and leave three
        // AudioSources on the object.
        var oneSpeakerCat = new GameObject("OneSpeakerCat");
        oneSpeakerCat.AddComponent<AudioSource>();
        oneSpeakerCat.AddComponent<PlayerController>();
        Assert.DoesNotContain("Error", Then("wait 0.1"));
        Assert.Equal(3, oneSpeakerCat.GetComponents<AudioSource>().Length);
    }

    [Fact]
    public void CountdownWarnsUnderFifteenThenLosesAndShowsTheMenu()
    {
        // After 10 s the countdown reads 50, so it starts at 60. At 46 s it shows 14, below 15,
        // with the warning, red colour and a scale of 1 to 1.5. At 0.1 s past 60 the run is lost,
        // and the menu shows three seconds later.
        Run("MasterScene", "wait 10");
        Assert.Equal("Time left: 50", Text("TimeText"));
        Then("wait 36");
        Assert.Equal("Time left: 14\nHurry up!", Text("TimeText"));
        Assert.Equal(Color.red, Get<TMP_Text>("TimeText").color);
        Assert.InRange(Get<TMP_Text>("TimeText").rectTransform.localScale.x, 1, 1.5f);
        Then("wait 14.1");
        Assert.Equal("You lose!", Text("WinText"));
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal(0, MenuAlpha);
        Then("wait 3");
        Assert.Equal(1, MenuAlpha);
    }

    [Fact]
    public void FishAreCountedWithTheirSoundAndHiddenAndAnimateUntilThen()
    {
        Run("MasterScene", "wait 0.5");
        var glow = Get<Renderer>("Fish1").material.GetColor("_EmissionColor");
        var (fish, boost) = (Obj("Fish1").transform.rotation, Obj("SpeedBoost").transform.rotation);
        Then("wait 0.5");
        // Between 0.5 s and 1 s, the fish's glow and rotation and the boost's rotation must all
        // change.
        Assert.NotEqual(glow, Get<Renderer>("Fish1").material.GetColor("_EmissionColor"));
        Assert.NotEqual(fish, Obj("Fish1").transform.rotation);
        Assert.NotEqual(boost, Obj("SpeedBoost").transform.rotation);

        var output = Then("touch Cat Fish1", "touch Cat Fish2");
        Assert.Equal("Fish: 2", Text("FishText"));
        Assert.Equal(2, Regex.Matches(output, "audio: Cat plays fish").Count);
        Assert.False(Obj("Fish1").activeSelf || Obj("Fish2").activeSelf);
    }

    [Fact]
    public void ShopTradesOneFishForFiveSecondsOnlyNearAndWithFish()
    {
        // At its start point the cat is not near the shop, so E must neither show the hint nor
        // play the till.
        var output = Run("MasterScene", "touch Cat Fish1", "key E");
        Assert.False(Obj("HintText").activeSelf);
        Assert.DoesNotContain("audio: Hypermarket", output);

        float before = TimeLeft;
        output = Then("place Cat 0 0 4", "touch Cat Fish1", "key E");
        Assert.True(Obj("HintText").activeSelf);
        Assert.Contains("audio: Hypermarket plays till", output);
        Assert.Equal("Fish: 0", Text("FishText"));
        // The trade must add 5 seconds, and the 4.9 bound allows for countdown passing during the
        // commands.
        Assert.InRange(TimeLeft - before, 4.9f, 5f);

        before = TimeLeft;
        output = Then("key E");
        Assert.Contains("Warning: Not enough fish to exchange!", output);
        // With no fish left, E must warn and add nothing, and at most 0.1 s may drain meanwhile.
        Assert.InRange(before - TimeLeft, 0, 0.1f);
        Then("place Cat 0 0 0");
        Assert.False(Obj("HintText").activeSelf);
    }

    [Fact]
    public void TimeRewardAddsFifteenSecondsAndRemovesItselfAndItsIcon()
    {
        Run("MasterScene");
        Assert.InRange(TimeGained("touch Cat TimeReward"), 14.9f, 15f);
        Assert.DoesNotContain(Engine.objects, g => g.name == "TimeReward" || g.name == "ClockIcon");
    }

    [Fact]
    public void DeliveryWinsFreezesTheCountdownThenPausesWithTheMenu()
    {
        Run("MasterScene", "touch Cat Delivery");
        Assert.Equal("You Win!!", Text("WinText"));
        float frozen = TimeLeft;
        Then("wait 2.9");
        // Exact equality: a won run stops the countdown completely. The menu must then appear
        // between 2.9 and 3.1 s after the win, with time stopped.
        Assert.Equal(frozen, TimeLeft);
        Assert.Equal(0, MenuAlpha);
        Then("wait 0.2");
        Assert.Equal(1, MenuAlpha);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DogTakesTwentySecondsAndWallAndFallEndTheRun()
    {
        Run("MasterScene");
        Assert.InRange(TimeGained("touch Cat AIDog"), -20.1f, -20);
        Assert.Equal("You lost 20 seconds!", Text("TimeLostText"));
        Then("wait 1.9");
        Assert.True(Obj("TimeLostText").activeSelf);
        Then("wait 0.2");
        Assert.False(Obj("TimeLostText").activeSelf);

        // Each ending restarts the scene with Run, so hitting the wall and falling to y = -3 are
        // checked separately.
        foreach (var ending in new[] { "touch Cat JumpWall", "place Cat 0 -3 0" })
        {
            Run("MasterScene", ending);
            Assert.False(Obj("Cat").activeSelf);
            Assert.Equal("You lose!", Text("WinText"));
        }
    }

    [Fact]
    public void DogHitThatEmptiesTheCountdownEndsTheRunAndNoneCountsAfterIt()
    {
        // At 45 s, 15 s remain, so the dog's 20-second penalty empties the countdown and must end
        // the run at once.
        Run("MasterScene", "wait 45", "touch Cat AIDog");
        Assert.False(Obj("Cat").activeSelf);
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal("You lose!", Text("WinText"));

        // At 61 s the run is already lost, so a dog touch must log nothing and show no penalty
        // text.
        Run("MasterScene", "wait 61");
        var output = Then("touch Cat AIDog");
        Assert.DoesNotContain("AI Dog attacked", output);
        Assert.False(Obj("TimeLostText").activeSelf);
    }

    [Fact]
    public void EscapeTogglesThePauseMenuWhoseButtonsRestartLeaveAndQuit()
    {
        var output = Run("MasterScene", "touch Cat Fish1", "key Escape");
        Assert.Contains("audio: BGM plays bgm", output);
        Assert.Equal((1, 0), (MenuAlpha, Time.timeScale));
        Then("key Escape");
        Assert.Equal((0, 1), (MenuAlpha, Time.timeScale));

        // Restart must clear the fish collected earlier and leave the game unpaused.
        Then("key Escape", "click Restart");
        Assert.Equal("Fish: 0", Text("FishText"));
        Assert.Equal((0, 1), (MenuAlpha, Time.timeScale));
        Then("key Escape", "click Menu");
        Assert.Equal("GameMenuScene", SceneManager.GetActiveScene().name);

        Run("MasterScene", "key Escape", "click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BarrelSlowsTheCatToHalfSpeedForThreeSeconds()
    {
        Run("MasterScene", "touch Cat Barrel", "move 0 1", "wait 1", "move 0 0");
        float hurt = Obj("Cat").transform.position.z;
        Then("wait 2", "place Cat 0 0 0", "move 0 1", "wait 1", "move 0 0");
        float healthy = Obj("Cat").transform.position.z;
        // The hurt distance comes from 1 s just after the barrel, the healthy one from 1 s after
        // the three-second slowdown (1 + 2 s). The first must be about half the second.
        Assert.InRange(hurt / healthy, 0.45f, 0.55f);
    }
}
