using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BossTests
{
    public BossTests() { Engine.Reset(); }

    /// <summary>
    /// Plays ceil(seconds / 0.25) frames: Play(1.25) is five frames and Play(15.75) is 63.
    /// </summary>
    static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.25f)
            Engine.Frame(0.25f);
    }

    static AnimationCameraController CameraOn(Transform target)
    {
        AnimationCameraController camera = new GameObject("camera").AddComponent<AnimationCameraController>();
        camera.targets = target;
        return camera;
    }

    [Fact]
    public void FollowCameraTurnsTheShortWayRoundAndSnapsAtFullDamping()
    {
        Transform target = new GameObject("target").transform;
        target.eulerAngles = new Vector3(0, 10, 0);
        AnimationCameraController camera = CameraOn(target);
        camera.Distance = 4;
        camera.height = 2;
        camera.rotationDamping = camera.heightDamping = 1;
        camera.transform.eulerAngles = new Vector3(0, 350, 0);

        // Damping 1 times this 0.5 s frame gives a factor of 0.5. LerpAngle(350, 10, 0.5) finds a
        // delta of 20 and returns 360, the same heading as 0.
        Engine.Frame(0.5f);
        // Halfway from 350 to 10 is 0 (not 180): straight behind the target, halfway up.
        Assert.Equal(0, camera.transform.position.x, 3);
        Assert.Equal(1, camera.transform.position.y, 3);
        Assert.Equal(-4, camera.transform.position.z, 3);
        Assert.Equal(0, camera.transform.eulerAngles.y, 3);

        // A 1 s frame makes the factor 1, so yaw and height reach the target's.
        Engine.Frame(1);
        Assert.Equal(10, camera.transform.eulerAngles.y, 3);
        Assert.Equal(2, camera.transform.position.y, 3);
    }

    [Fact]
    public void OrbitCameraCirclesTheTargetLookingAtIt()
    {
        AnimationCameraController camera = CameraOn(new GameObject("target").transform);
        camera.isRotate = true;
        camera.speed = 1;
        camera.transform.position = new Vector3(0, 0, -10);

        Play(15.75f);
        // A quarter turn to the left, at about the same distance, facing the target.
        Vector3 p = camera.transform.position;
        Assert.InRange(p.x, -10.5f, -9.5f);
        Assert.InRange(p.z, -1, 1);
        Assert.InRange(camera.transform.eulerAngles.y, 85, 95);
    }

    [Fact]
    public void FadeEasesTheImageAndTheCanvasHidesWithTheCamera()
    {
        AnimationCameraController camera = CameraOn(null);
        camera.canvas = new GameObject("Canvas");
        camera.imageForFade = camera.canvas.AddComponent<Image>();

        camera.CameraFade(0);
        Play(2.5f);
        Assert.Equal(0.5f, camera.imageForFade.color.a, 3);
        Play(3);
        Assert.Equal(0, camera.imageForFade.color.a, 3);

        camera.gameObject.SetActive(false);
        Assert.False(camera.canvas.activeSelf);
    }

    [Fact]
    public void IntroEatsThreeClipsThenHandsTheSceneOver()
    {
        HumanHunter boss = Program.Level1();
        Animator animator = boss.GetComponent<Animator>();
        Engine.Frame(0.25f);
        Assert.Equal(100, boss.damage.hp);
        // Level1 set hp 50 and Score 10, and the boss's start-up is expected to replace them.
        Assert.Equal(20, boss.damage.Score);
        Assert.True(animator.GetBool("startEat"));
        Assert.False(animator.GetBool("Eat"));

        // Each clip waits its length, 1.5 s, then 2 more before control returns.
        Play(1.25f);
        // startEat began at 0.25 s, so its 1.5 s wait ends at 1.75. At 1.5 s Eat is still off, and
        // one more frame turns it on.
        Assert.False(animator.GetBool("Eat"));
        Play(0.25f);
        Assert.True(animator.GetBool("Eat"));
        Play(1.25f);
        // Eat started at 1.75, so endEat comes at 3.25.
        Assert.False(animator.GetBool("endEat"));
        Play(0.25f);
        Assert.True(animator.GetBool("endEat"));
        Play(3.25f);
        // 3.25 + 1.5 + 2 = 6.75, so at 6.5 s the enemy is still off.
        Assert.False(boss.enemy.enabled);
        Play(0.25f);
        Assert.True(boss.characterController.enabled && boss.damage.enabled && boss.enemy.enabled);
        Assert.False(boss.Player.activeSelf);

        // By 11.75 s the intro's camera, canvas and animation are gone, and the player and orgBos
        // take over.
        Play(5);
        Assert.False(boss.acc.gameObject.activeSelf || boss.acc.canvas.activeSelf || boss.animation.activeSelf || boss.enabled);
        Assert.True(boss.Player.activeSelf && boss.orgBos.activeSelf);
    }

    [Fact]
    public void BossFlagSkipsTheIntro()
    {
        HumanHunter boss = Program.Level1();
        boss.isBoss = true;
        // This plays 52 frames, well past the 6.75 s hand-over, yet there is still no eating and
        // no player.
        Play(13);
        Assert.False(boss.GetComponent<Animator>().GetBool("startEat"));
        Assert.False(boss.Player.activeSelf);
    }

    [Fact]
    public void BossAnimatesDiesHitsThePlayerAndPlacesOrgBos()
    {
        HumanHunter boss = Program.Level1();
        // Set before the first frame, so start-up plays the death.
        boss.deadAnimation = true;
        Engine.Frame(0.25f);
        Animator animator = boss.GetComponent<Animator>();
        Assert.True(animator.GetBool("isDead"));

        boss.PlayAnimation(AnimationEnums.run, true);
        Assert.True(animator.GetBool("run"));
        boss.HitPlayer();
        // 100 minus the Enemy.damage of 10.
        Assert.Equal(90, boss.enemy.player.hp);
        boss.setPostiton(new Vector3(1, 2, 3));
        Assert.Equal(3, boss.orgBos.transform.position.z);
    }

    [Fact]
    public void DeadSoundPlaysUnlessSoundIsOff()
    {
        Program.Level1();
        Engine.Frame(0.25f);
        Assert.True(GameObject.Find("DeadSound").GetComponent<AudioSource>().isPlaying);

        // Reset clears PlayerPrefs, so the Sound flag must be set after it and before the level's
        // start-up reads it.
        Engine.Reset();
        PlayerPrefs.SetInt("Sound", 1);
        Program.Level1();
        Engine.Frame(0.25f);
        Assert.False(GameObject.Find("DeadSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PlaysoundRisesOneUnitASecondAfterThreeSeconds()
    {
        Program.Level1();
        Transform sound = GameObject.Find("PlaySound").transform;
        Play(3);
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, sound.position.y);
        Play(2);
        // One unit a second would give 2 over these eight frames, so 1.75 means the rise covers
        // seven of them.
        Assert.Equal(1.75f, sound.position.y, 3);
    }

    [Fact]
    public void SetTargetSendsTheAgentToTheTarget()
    {
        HumanHunter boss = Program.Level1();
        Engine.Frame(0.25f);
        boss.SetTarget(boss.Player.transform);
        // Level1 placed the player at x 4.
        Assert.Equal(4, boss.GetComponent<NavMeshAgent>().destination.x);
    }

    [Fact]
    public void DamageLowersHpAndKillsTheBossAtZero()
    {
        HumanHunter boss = Program.Level1();
        Engine.Frame(0.25f);
        Animator animator = boss.GetComponent<Animator>();
        boss.ReciveDamage(40);
        Assert.Equal(60, boss.damage.hp);
        Assert.False(animator.GetBool("isDead"));
        // The 60 left minus 60 reaches zero, which sets isDead.
        boss.ReciveDamage(60);
        Assert.True(animator.GetBool("isDead"));
    }
}
