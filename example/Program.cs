/*
 * MainMenu and Level1 each create a scene's objects in code and return the script the caller
 * drives: the menu's ad controller or the boss. Creating them runs only Awake, so an Engine.Frame
 * must run Start before the scripts are used. Main runs the menu, buys NoAds and calls each ad
 * method. The interstitial call ends by loading level 1, which destroys every unkept object. Level
 * 1 is then built on top, played for 16 s and its boss is hit until dead.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for one run: builds the main menu and level 1 as their scenes would,
/// plays the frames and presses the buttons. The tests build their scenes here too.
/// </summary>
public static class Program
{
    public static admobController MainMenu()
    {
        new GameObject("Main Camera").AddComponent<mainMenu>();
        admobController ads = new GameObject("Ads").AddComponent<admobController>();
        ads.admobAppId = "menu-app";
        ads.useBanner = ads.useInterstitial = ads.useNative = true;
        ads.bannerId = "menu-banner";
        ads.interstitialId = "menu-interstitial";
        ads.nativeId = "menu-native";
        new GameObject("PurchaseHandler").AddComponent<PurchaseHandler>();
        new GameObject("Shop").AddComponent<purchaseAssistant>();
        return ads;
    }

    public static HumanHunter Level1()
    {
        GameObject canvas = new GameObject("Canvas");
        AnimationCameraController camera = new GameObject("AnimationCamera").AddComponent<AnimationCameraController>();
        camera.canvas = canvas;
        camera.imageForFade = canvas.AddComponent<Image>();
        camera.isRotate = true;
        camera.speed = 2;
        camera.transform.position = new Vector3(0, 3, -8);

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(4, 0, 4);
        DamageManager playerDamage = player.AddComponent<DamageManager>();
        playerDamage.hp = 100;
        player.SetActive(false);

        GameObject boss = new GameObject("Boss");
        boss.AddComponent<Animator>().clip = new AnimationClip { length = 1.5f };
        boss.AddComponent<NavMeshAgent>();
        HumanHunter hunter = boss.AddComponent<HumanHunter>();
        hunter.damage = boss.AddComponent<DamageManager>();
        hunter.damage.hp = 50;
        hunter.damage.Score = 10;
        // Damage, attack and controller start disabled, and BossTests expects all three switched
        // on at 6.75 s. It also expects hp 100 and Score 20 after the first frame, so these two
        // values do not last.
        hunter.damage.enabled = false;
        hunter.enemy = boss.AddComponent<Enemy>();
        hunter.enemy.player = playerDamage;
        hunter.enemy.damage = 10;
        hunter.enemy.enabled = false;
        hunter.characterController = boss.AddComponent<CharacterController>();
        hunter.characterController.enabled = false;
        hunter.animationCameraController = hunter.acc = camera;
        hunter.Player = player;
        hunter.orgBos = new GameObject("orgBos");
        hunter.orgBos.SetActive(false);
        hunter.animation = new GameObject("Animation");
        camera.targets = boss.transform;

        GameObject dead = new GameObject("DeadSound");
        dead.AddComponent<AudioSource>();
        dead.AddComponent<deadSound>();
        GameObject fly = new GameObject("PlaySound");
        fly.AddComponent<AudioSource>();
        fly.AddComponent<playsound>();
        // The level's own ad object; AdsTests expects such a scene copy to remove itself when a
        // kept controller already exists.
        new GameObject("Ads").AddComponent<admobController>();
        return hunter;
    }

    static void Main()
    {
        admobController ads = MainMenu();
        Engine.Frame(0.25f);
        GameObject.Find("Shop").GetComponent<purchaseAssistant>().purchase("NoAds");
        Debug.Log("NoAds after the purchase: " + PlayerPrefs.GetInt("NoAds", 0));
        ads.showAdmobBanner();
        ads.showNativeAd();
        ads.hideNativeAd();
        ads.AdmobInterstital();
        // The bool cast is false once the level load has destroyed the object.
        Debug.Log("level " + Application.loadedLevel + ", ads object kept: " + (bool)ads);

        HumanHunter boss = Level1();
        Animator animator = boss.GetComponent<Animator>();
        for (int frame = 1; frame <= 64; frame++)
        {
            Engine.Frame(0.25f);
            // Logs at frame 2 and every sixth frame after it, up to 62: every 1.5 s from 0.50 s,
            // one clip length apart.
            if (frame % 6 == 2)
                Debug.Log(string.Format("{0,5:F2}s eat {1}/{2}/{3}, fade alpha {4:F2}, camera at {5}, hp {6}, score {7}",
                    frame * 0.25f, animator.GetBool("startEat"), animator.GetBool("Eat"), animator.GetBool("endEat"),
                    boss.acc.imageForFade.color.a, boss.acc.transform.position, boss.damage.hp, boss.damage.Score));
        }
        Debug.Log("active: camera " + boss.acc.gameObject.activeSelf + ", canvas " + boss.acc.canvas.activeSelf
            + ", Player " + boss.Player.activeSelf + ", orgBos " + boss.orgBos.activeSelf
            + ", animation " + boss.animation.activeSelf + ", boss script " + boss.enabled
            + "; dead sound playing " + GameObject.Find("DeadSound").GetComponent<AudioSource>().isPlaying
            + ", playsound risen to " + GameObject.Find("PlaySound").transform.position);
        boss.HitPlayer();
        Debug.Log("player hp after a hit: " + boss.enemy.player.hp);
        boss.setPostiton(new Vector3(2, 0, 5));
        boss.SetTarget(boss.Player.transform);
        Debug.Log("agent sent to " + boss.GetComponent<NavMeshAgent>().destination);
        // From the 100 hp BossTests sees after the first frame, hits of 30 leave 70, 40, 10 and
        // then -20. BossTests shows isDead is set once hp reaches zero, so the loop runs four
        // times.
        while (!animator.GetBool("isDead"))
        {
            boss.ReciveDamage(30);
            Debug.Log("boss hp " + boss.damage.hp + ", dead " + animator.GetBool("isDead"));
        }
    }
}
