// The scenes in build order, each built in code as the Inspector would have wired it. Clips are blank
// placeholders with a name and a length; private serialized fields are set by reflection, as Unity's loader does.
using System;
using System.IO;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static void GameMenu()
    {
        var loader = Loader();
        var menu = Obj("Menu");
        var starter = menu.AddComponent<GameStarter>();
        starter.levelLoader = loader;
        var quitter = menu.AddComponent<GameQuitter>();
        Button("Start", menu, starter.StartGame);
        Button("Quit", menu, quitter.QuitGame);
    }

    public static void Intro()
    {
        var cameraControl = Obj("CameraControl");
        var switcher = cameraControl.AddComponent<DialogueCamSwitcher>();
        for (int i = 0; i < 13; i++)
            Wire(switcher, "cam" + i, Obj("Cam" + i, parent: cameraControl).AddComponent<CinemachineVirtualCamera>());
        var box = Obj("DialogueBox");
        var dialogue = ScriptableObject.CreateInstance<DialogueObject>();
        Wire(dialogue, "dialogue", File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "dialogue.txt")));
        var ui = Obj("DialogueUI");
        ui.AddComponent<TypewriterEffect>();
        var dialogueUI = ui.AddComponent<DialogueUI>();
        Wire(dialogueUI, "dialogueBox", box);
        Wire(dialogueUI, "textLabel", Obj("DialogueText", parent: box).AddComponent<TextMeshProUGUI>());
        Wire(dialogueUI, "testDialogue", dialogue);
        Wire(dialogueUI, "dialogueCamSwitcher", switcher);
        for (int i = 1; i <= 3; i++)
        {
            var arrow = Obj("Arrow" + i);
            arrow.SetActive(false);
            Wire(dialogueUI, "arrow" + i, arrow);
        }
        dialogueUI.levelLoader = Loader();
    }

    public static void Master()
    {
        var timeText = Label("TimeText");
        var fishText = Label("FishText");
        var winText = Label("WinText").gameObject;
        Label("TimeLostText");
        var hurtText = Label("HurtText");
        hurtText.gameObject.SetActive(false);
        var hintText = Label("HintText", "Press E: 1 fish for 5 seconds");

        var menu = Obj("InGameMenu");
        menu.AddComponent<CanvasGroup>();
        var pause = menu.AddComponent<PauseMenuToggle>();
        var restart = menu.AddComponent<InGameStarter>();
        var back = menu.AddComponent<BackToMenu>();
        var quitter = menu.AddComponent<GameQuitter>();
        Button("Resume", menu, pause.ToggleMenu);
        Button("Restart", menu, restart.StartGame);
        Button("Menu", menu, back.StartMenu);
        Button("Quit", menu, quitter.QuitGame);

        var time = Obj("TimeController").AddComponent<TimeController>();
        time.countDown = 60;
        time.countText = timeText;
        time.winTextObject = winText;
        time.inGameMenuCanvas = menu;
        var manager = Obj("GameManager").AddComponent<GameManager>();
        manager.fishText = fishText;
        manager.timeController = time;

        var cat = Body(Obj("Cat", tag: "Player"), false);
        var player = cat.AddComponent<PlayerController>();
        cat.AddComponent<AudioSource>();
        cat.AddComponent<AudioSource>();
        player.catJumpAudio = Clip("jump");
        player.catfootStepsAudio = Clip("footsteps", 0.5f);
        player.catScreamingAudio = Clip("scream");
        player.hurtMessage = hurtText;
        player.winTextObject = winText;

        var mainCamera = Obj("Main Camera", 0, 3, -6, tag: "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraController>().player = cat;
        var bgm = Obj("BGM");
        bgm.AddComponent<InGameBGM>().ingamebgm = Sound(bgm, "bgm", 120);

        foreach (var (name, x) in new[] { ("Fish1", 2f), ("Fish2", -2f) })
        {
            var fish = Body(Obj(name, x, 0.5f, 3), true);
            fish.AddComponent<RewardFish>().fishSound = Clip("fish");
            fish.AddComponent<Renderer>();
            fish.AddComponent<FishGlow>();
            fish.AddComponent<FishRotation>();
        }
        var boost = Body(Obj("SpeedBoost", 0, 0.5f, 8), true);
        boost.AddComponent<SpeedBoost>().speedSound = Clip("speed");
        boost.AddComponent<Rotator>();
        var reward = Body(Obj("TimeReward", 4, 0.5f, 6), true).AddComponent<TimeRewardController>();
        reward.timeController = time;
        reward.timerIcon = Obj("ClockIcon", 4, 2, 6);

        var explosion = new GameObject("Explosion");
        Engine.objects.Remove(explosion); // a prefab is an asset, not part of the scene
        var barrel = Body(Obj("Barrel", -4, 0, 6), true);
        Sound(barrel, "explosion");
        barrel.AddComponent<DestructionBarrelController>().prefab = explosion;
        var pad = Body(Obj("JumpPad", 6, 0, 2), true);
        Sound(pad, "boing");
        pad.AddComponent<JumpingPadController>();
        var crate = Body(Obj("Crate", -6, 0, 2), true);
        Sound(crate, "creak");
        crate.AddComponent<Animator>();
        crate.AddComponent<CrateScript>();
        var can = Body(Obj("WasteCan", -6, 0, -2), true);
        Sound(can, "clatter");
        can.AddComponent<Animator>();
        can.AddComponent<WasteCanController>();
        var paperBox = Body(Obj("PaperBox", 6, 0, -2), false);
        Sound(paperBox, "thud");
        paperBox.AddComponent<PaperBoxController>();

        var shop = Obj("Hypermarket", 0, 0, 5).AddComponent<HypermarketShop>();
        shop.hintText = hintText;
        shop.exchangeSound = Clip("till");

        var patrol = Obj("PatrolPoints");
        var points = new[] { (20, 20), (30, 20), (30, 30), (20, 30) };
        for (int i = 0; i < points.Length; i++) Obj("Point" + i, points[i].Item1, 0, points[i].Item2, patrol);
        var guard = Body(Obj("Guard", 25, 0, 25, tag: "Enemy"), false);
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<Animator>();
        var enemy = guard.AddComponent<EnemyMovement>();
        enemy.player = cat.transform;
        enemy.patrolParent = patrol.transform;
        enemy.timeController = time;
        Body(Obj("AttackBox", 0, 0, 1, guard), true).AddComponent<EnemyAttackBox>();

        Body(Obj("JumpWall", 0, 1, -10, tag: "Enemy"), false);
        Body(Obj("AIDog", -3, 0, -3, tag: "AIDog"), false);
        Body(Obj("Ground", 0, -0.5f, 0, tag: "Ground"), false);
        var bean = Body(Obj("Bean", 3, 0, -5), false);
        bean.AddComponent<Rigidbody>();
        bean.AddComponent<BeanJump>();
        var pivot = Obj("PlatformPivot", 10, 1, 10);
        Wire(Body(Obj("Platform", 10, 1, 10), true).AddComponent<PlatformCollisionNoScale>(), "noScalePivot", pivot.transform);
        var delivery = Body(Obj("Delivery", 0, 0, 40), true).AddComponent<DeliveryDestination>();
        delivery.winTextObject = winText;
        delivery.timeController = time;
        delivery.inGameMenuCanvas = menu;
        var speaker = Obj("Speaker", 0, 2, 0);
        Sound(speaker, "test tone");
        speaker.AddComponent<TestAudio>();
    }

    public static void CatDemo()
    {
        Obj("Main Camera", 0, 1, -10, tag: "MainCamera").AddComponent<Camera>();
        var demo = Obj("Demo");
        var catDemo = demo.AddComponent<Cat_Lite_Demo>();
        catDemo.camRotateCheck = Obj("RotateCheck", parent: demo).AddComponent<Text>();
        catDemo.camRotateCheck.text = "Camera rotation on";
        Button("Rotate", demo, catDemo.CamRotate);
    }

    public static void TMPSample()
    {
        var sample = Obj("DropdownSample");
        var dropdownSample = sample.AddComponent<DropdownSample>();
        Wire(dropdownSample, "text", Obj("ResultText", parent: sample).AddComponent<TextMeshProUGUI>());
        Wire(dropdownSample, "dropdownWithoutPlaceholder", Obj("Dropdown", parent: sample).AddComponent<TMP_Dropdown>());
        var placeholder = Obj("PlaceholderDropdown", parent: sample).AddComponent<TMP_Dropdown>();
        placeholder.value = -1;
        Wire(dropdownSample, "dropdownWithPlaceholder", placeholder);
        Button("Submit", sample, dropdownSample.OnButtonClick);
        Obj("DigitsField").AddComponent<TMP_InputField>().inputValidator = ScriptableObject.CreateInstance<TMP_DigitValidator>();
        Obj("PhoneField").AddComponent<TMP_InputField>().inputValidator = ScriptableObject.CreateInstance<TMP_PhoneNumberValidator>();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Body(GameObject g, bool trigger)
    {
        g.AddComponent<Collider>().isTrigger = trigger;
        return g;
    }

    static TextMeshProUGUI Label(string name, string text = "")
    {
        var label = Obj(name).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static void Button(string name, GameObject parent, Action onClick) =>
        Obj(name, parent: parent).AddComponent<Button>().onClick = onClick;

    static LevelLoader Loader()
    {
        var g = Obj("LevelLoader");
        var loader = g.AddComponent<LevelLoader>();
        loader.transition = g.AddComponent<Animator>();
        return loader;
    }

    static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

    static AudioSource Sound(GameObject g, string clip, float seconds = 1)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = Clip(clip, seconds);
        return source;
    }

    static void Wire(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
