/*
 * Drives the MasterScene through Play's command strings to check the guard's patrol, chase, attack
 * and search states and the props the cat can touch. Each test begins with Run and continues with
 * Then, so state builds up within a test, while captured console output is searched for the audio
 * and log lines the scripts print.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Play;

public class GuardAndPropTests
{
    [Fact]
    public void GuardPatrolsChasesAttacksSearchesAndReturnsAndItsAttackBoxCostsTime()
    {
        Run("MasterScene", "wait 1");
        var guard = Get<EnemyMovement>("Guard");
        Assert.Equal(EnemyMovement.AIState.Patrol, guard.currentState);
        Assert.NotEqual(new Vector3(25, 0, 25), guard.transform.position);

        // Placing the cat at (20, 0, 10) must turn the guard to Chase within a second. Three more
        // seconds must bring it to Attack with its Attack flag set.
        Then("place Cat 20 0 10", "wait 1");
        Assert.Equal(EnemyMovement.AIState.Chase, guard.currentState);
        Then("wait 3");
        Assert.Equal(EnemyMovement.AIState.Attack, guard.currentState);
        Assert.True(Get<Animator>("Guard").GetBool("Attack"));

        // A hit from the attack box must cost 20 seconds, and the range allows up to 0.1 s more of
        // countdown during the command.
        Assert.InRange(TimeGained("touch AttackBox Cat"), -20.1f, -20);

        // Assert.Single requires the "Searching for player" line exactly once in that second, so
        // it is printed on entering the state, not every frame. Twelve more seconds must end the
        // search.
        var output = Then("place Cat 0 0 -30", "wait 1");
        Assert.Equal(EnemyMovement.AIState.Searching, guard.currentState);
        Assert.Single(Regex.Matches(output, "Searching for player"));
        Then("wait 12");
        Assert.Equal(EnemyMovement.AIState.Patrol, guard.currentState);
    }

    [Fact]
    public void BarrelExplodesHurtsTheCatAndLuresTheGuard()
    {
        var output = Run("MasterScene", "touch Cat Barrel");
        Assert.Contains("audio: One shot audio plays explosion", output);
        Assert.Contains("audio: Cat plays scream", output);
        // The explosion clone must sit at (-4, 0, 6), the same point the guard's agent is then
        // sent to.
        Assert.Equal(new Vector3(-4, 0, 6), Obj("Explosion(Clone)").transform.position);
        Assert.DoesNotContain(Engine.objects, g => g.name == "Barrel");
        Assert.Equal(new Vector3(-4, 0, 6), Get<NavMeshAgent>("Guard").destination);
        Assert.Equal("You are hurt!", Text("HurtText"));
        Assert.Equal(0.5f, Get<Animator>("Cat").speed);
        Then("wait 3");
        Assert.False(Obj("HurtText").activeSelf);
        Assert.Equal(1, Get<Animator>("Cat").speed);
    }

    [Fact]
    public void SpeedBoostDoublesForOneSecondWithoutStacking()
    {
        var output = Run("MasterScene", "touch Cat SpeedBoost");
        var cat = Get<PlayerController>("Cat");
        Assert.Contains("audio: Cat plays speed", output);
        Assert.False(Obj("SpeedBoost").activeSelf);
        Assert.Equal((2, 2), (cat.forwardMaxSpeed, Get<Animator>("Cat").speed));
        // A second boost during the first must leave the speed at 2, not 4. At 2 units a second,
        // half a second forward gives z = 1, hence the 1 to 1.1 range.
        cat.SpeedBoost(2, 1);
        Assert.Equal(2, cat.forwardMaxSpeed);
        Then("move 0 1", "wait 0.5");
        Assert.InRange(Obj("Cat").transform.position.z, 1, 1.1f);
        Then("wait 0.5");
        Assert.Equal((1, 1), (cat.forwardMaxSpeed, Get<Animator>("Cat").speed));
    }

    [Fact]
    public void JumpPadRaisesTheJumpForceWhileOnIt()
    {
        Run("MasterScene", "touch Cat JumpPad");
        Assert.Equal(50, Get<PlayerController>("Cat").jumpForce);
        var output = Then("leave Cat JumpPad");
        Assert.Equal(30, Get<PlayerController>("Cat").jumpForce);
        Assert.Contains("audio: JumpPad plays boing", output);
    }

    [Fact]
    public void PropsAnswerTheCat()
    {
        var output = Run("MasterScene", "touch Cat Crate");
        Assert.Contains("audio: Speaker plays test tone", output);
        Assert.Contains("audio: Crate plays creak", output);
        Assert.True(Get<Animator>("Crate").GetBool("openCrate"));
        Then("leave Cat Crate");
        Assert.False(Get<Animator>("Crate").GetBool("openCrate"));

        output = Then("touch Cat WasteCan", "touch Cat PaperBox");
        Assert.True(Get<Animator>("WasteCan").GetBool("isCollide"));
        Assert.Contains("audio: WasteCan plays clatter", output);
        Assert.Contains("audio: PaperBox plays thud", output);

        Then("touch Cat Platform");
        Assert.Equal("PlatformPivot", Obj("Cat").transform.parent.name);
        Then("leave Cat Platform");
        Assert.Null(Obj("Cat").transform.parent);

        // Touching the ground must launch the bean upward at 10 or more by 5.1 s later.
        Then("touch Bean Ground", "wait 5.1");
        Assert.True(Get<Rigidbody>("Bean").velocity.y >= 10);
    }

    [Fact]
    public void BeanForceOnFiresOnePushInTheDefaultMode()
    {
        // Setting forceOn by hand must give exactly one push of 10 and clear the flag again within
        // 0.1 s.
        Run("MasterScene", "set Bean forceOn true", "wait 0.1");
        Assert.Equal(10, Get<Rigidbody>("Bean").velocity.y);
        Assert.False(Get<BeanJump>("Bean").forceOn);
    }
}
