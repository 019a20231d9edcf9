/*
 * Builds the whole level in code and then loads it through Engine, so every Awake and Start runs
 * over the finished scene. Build makes the managers, the HUD, the dialogue box, Mina and the
 * cameras, then the course from left to right. Small helpers make positioned objects, solid or
 * trigger boxes, labels and dialogue triggers, and Set assigns fields by name through reflection.
 * Load adds the language choice and the timed flag before Engine.Load, and Find looks objects up
 * by name for both Build and the host.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the one level that the scenes would hold, with the values their inspector would give,
/// laid out along solid ground whose top is at y 1.9. Art is left out: sizes only.
/// </summary>
public static class Level
{
    public static GameObject Find(string name)
    {
        // First throws InvalidOperationException when no object has the name; with duplicates it
        // returns the earliest made, since Objects keeps creation order. Inactive objects are
        // found too.
        return Engine.Objects.First(go => go.name == name);
    }

    // Builds the level, does the menu's part and loads it; returns Mina
    public static GameObject Load(string language, bool isTimed)
    {
        // Build comes first because Engine.Load wakes and starts only the objects made before it
        // runs.
        GameObject mina = Build();
        LanguageSetter menu = new GameObject("Menu").AddComponent<LanguageSetter>();
        // Any other code, an unknown one included, falls to English.
        if (language == "ko")
        {
            menu.setKorean();
        }
        else if (language == "zh")
        {
            menu.setChinese();
        }
        else
        {
            menu.setEnglish();
        }
        // Stopwatch.Start copies this flag once, so it has to be set before Engine.Load runs the
        // Starts.
        Singleton<GameMgr>.Instance.isTimed = isTimed;
        Engine.Load();
        return mina;
    }

    // Sets a serialized field, private ones too, as the scene loader does
    static void Set(object target, string field, object value)
    {
        // Reaches public and private instance fields by name; a name the type lacks makes GetField
        // return null and SetValue throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        // A null parent leaves the object at the root.
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static GameObject Box(string name, float x, float y, float width, float height, bool isTrigger, GameObject parent = null)
    {
        GameObject go = Make(name, x, y, parent);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, 0f, 0f, parent).AddComponent<Text>();
    }

    static Dialogue Say(string name, params string[] sentences)
    {
        return new Dialogue { name = name, sentences = sentences };
    }

    static DialogueTrigger Talk(string name, float x, string id, string tag, Dialogue en, Dialogue ko, Dialogue zh)
    {
        // Every dialogue trigger is a 1 by 1 box at y 2.4, spanning 1.9 to 2.9; with Mina's half
        // width of 0.15, she overlaps the intro trigger at x 3 once her centre passes 2.35.
        GameObject go = Box(name, x, 2.4f, 1f, 1f, true);
        go.tag = tag;
        DialogueTrigger trigger = go.AddComponent<DialogueTrigger>();
        trigger.m_dialogueID = id;
        trigger.engDialogue = en;
        trigger.korDialogue = ko;
        trigger.chiDialogue = zh;
        return trigger;
    }

    static GameObject Build()
    {
        InputManager input = Make("InputManager", 0f, 0f).AddComponent<InputManager>();
        foreach (string action in new[] { "Left", "Right", "Jump", "Fly", "Interact", "Inventory" })
        {
            // Each action's saved key lives under its name plus Key, so Jump's is under JumpKey.
            input.m_inputDataList.Add(new InputData { m_inputName = action, m_playerPrefKey = action + "Key" });
        }
        Make("GameMgr", 0f, 0f).AddComponent<GameMgr>();
        Make("Save", 0f, 0f).AddComponent<Save>();
        AudioMgr audio = Make("AudioMgr", 0f, 0f).AddComponent<AudioMgr>();
        // Each clip carries its sound's name; the NextBGM trigger further on names the second one.
        Set(audio, "sounds", new[] { "BGM1", "BGM2" }.Select(n => new Sound { name = n, clip = new AudioClip { name = n } }).ToArray());

        // HUD, inventory, fader, credits and the stopwatch
        GameObject hud = Make("HUD", 0f, 0f);
        hud.AddComponent<Canvas>();
        Slider hpBar = Make("HPSlider", 0f, 0f, hud).AddComponent<Slider>();
        // Label adds the Text first; HeartShakeText writes the death count into it through
        // GetComponent, and Program prints it as deaths.
        Label("DeathText", hud).gameObject.AddComponent<HeartShakeText>();
        GameObject inventoryCanvas = Make("Inventory", 0f, 0f);
        inventoryCanvas.AddComponent<Canvas>();
        // Twenty slots, one per treasure.
        inventoryCanvas.AddComponent<InventoryUI>().m_itemSlots = Enumerable.Range(1, 20).Select(i => Label("Slot " + i, inventoryCanvas)).ToArray();
        GameObject fader = Make("Fader", 0f, 0f);
        Image faderImage = fader.AddComponent<Image>();
        // Starts fully clear; FadeClip moves alpha 0.02 a frame while the Animator's Fade bool is
        // set, so a full fade takes 50 frames.
        faderImage.color = new Color(0f, 0f, 0f, 0f);
        fader.AddComponent<Animator>();
        fader.AddComponent<FadeClip>();
        Make("Credits", 0f, 0f).AddComponent<Animator>();
        Make("TimeCredits", 0f, 0f).AddComponent<Animator>();
        Make("ScoreText", 0f, 0f).AddComponent<Text>().gameObject.AddComponent<ScoreText>();
        Make("Stopwatch", 0f, 0f).AddComponent<Stopwatch>();

        // Dialogue box
        GameObject dialogueCanvas = Make("DialogueCanvas", 0f, 0f);
        dialogueCanvas.AddComponent<Canvas>();
        DialogueManager dialogue = Make("DialogueManager", 0f, 0f).AddComponent<DialogueManager>();
        dialogue.nameText = Label("NameText", dialogueCanvas);
        dialogue.dialogueText = Label("DialogueText", dialogueCanvas);
        dialogue.Canvas = dialogueCanvas;
        // Hidden after its labels exist, so the dialogue box starts closed; Program prints
        // dialogue only while this canvas is active.
        dialogueCanvas.SetActive(false);

        // Mina
        GameObject mina = Box("Mina", 1.45f, 2.2f, 0.3f, 0.5f, false);
        mina.tag = "Player";
        dialogue.player = mina;
        // Added explicitly because RequireComponent does nothing in these stubs, and ObjectPhysics
        // casts this body to find what it hits.
        mina.AddComponent<Rigidbody2D>();
        mina.AddComponent<ObjectPhysics>();
        CharacterMovement movement = mina.AddComponent<CharacterMovement>();
        movement.m_maxVelocity = 1.5f;
        movement.m_acceleration = 0.1f;
        movement.rayFollow = Make("RayFollow", 1.45f, 2.2f, mina);
        movement.distFromMinaL = 0.5f;
        movement.distFromMinaR = -0.5f;
        CharacterJump jump = mina.AddComponent<CharacterJump>();
        jump.m_jumpVelocity = 4f;
        jump.m_fallingMultiplier = 2f;
        jump.m_lowJumpMultiplier = 1.5f;
        CharacterFly fly = mina.AddComponent<CharacterFly>();
        fly.m_thrust = 1.5f;
        fly.m_maxFlightSpeed = 2f;
        mina.AddComponent<Animator>();
        mina.AddComponent<CharacterAnimation>();
        mina.AddComponent<CharacterStats>().m_hpBar = hpBar;
        mina.AddComponent<Killable>();
        Inventory inventory = mina.AddComponent<Inventory>();
        mina.AddComponent<Pickup>();
        GameObject buttonCanvas = Make("ButtonCanvas", 0f, 0f);
        buttonCanvas.AddComponent<Canvas>();
        buttonCanvas.SetActive(false);
        mina.AddComponent<Interactor>().buttonCanvas = buttonCanvas;
        mina.AddComponent<DialogueFinder>();

        // Cameras
        GameObject mainCamera = Make("Main Camera", 1.45f, 2.2f);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraController>().m_offset = new Vector3(0f, 0f, -10f);
        // Far off the course and inactive at first; the cake holds both cameras, and Program lists
        // whichever are active.
        GameObject roomCamera = Make("Room Camera", 100f, 0f);
        roomCamera.AddComponent<Camera>();
        roomCamera.SetActive(false);

        // 80 wide around x 20 and 1 high around 1.4, so the ground runs from x -20 to 60 with its
        // top at 1.9.
        Box("Ground", 20f, 1.4f, 80f, 1f, false);

        // Left of the start: spikes and the enemy
        Box("Spikes", -1.5f, 2f, 0.6f, 0.2f, true).AddComponent<KillerObject>().m_damage = 1f;
        // The enemy has a sprite and patrol settings but no collider.
        GameObject enemy = Make("Enemy", -5f, 2.15f);
        enemy.AddComponent<SpriteRenderer>();
        EnemyBehaviour patrol = enemy.AddComponent<EnemyBehaviour>();
        patrol.Patrol = true;
        patrol.moveL = true;
        patrol.speed = 1f;
        patrol.idleTime = 1f;
        patrol.distLeft = 2f;
        patrol.distRight = 2f;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyAnimation>();

        // Right of the start, in the order she meets them
        Talk("Dialogue", 3f, "Dialogue_Intro", "AutoDialogue",
            Say("Grandma", "Hello, Mina!", "Bring me twenty treasures and the gate will open."),
            Say("할머니", "안녕, 미나!", "보물 스무 개를 가져오면 문이 열릴 거야."),
            Say("奶奶", "你好，米娜！", "带来二十件宝物，大门就会打开。"));
        // 1.2 wide around x 7 and 3 high, from the ground top at 1.9 up to 4.9; the fan switch
        // holds this area's FlyArea.
        GameObject flyArea = Box("FlyArea", 7f, 3.4f, 1.2f, 3f, true);
        FanSwitch fan = Box("FanSwitch", 5f, 2.4f, 0.4f, 1f, true).AddComponent<FanSwitch>();
        fan.m_switchID = "FanSwitch_1";
        fan.m_flyArealist = new[] { flyArea.AddComponent<FlyArea>() };
        Make("RedSwitch", 5f, 2.4f, fan.gameObject).AddComponent<SpriteRenderer>();
        Box("SeeThrough", 9.5f, 2.4f, 1f, 1f, true).AddComponent<ObjectColor>().m_alphaFadeValue = 0.3f;
        Box("Balloon", 11f, 2.2f, 0.3f, 0.3f, true).AddComponent<BalloonPickUp>();
        // Its movement settings go through Set by field name, so a misspelt name throws while the
        // level builds.
        ObjectMovement platform = Box("Platform", 13f, 3.6f, 1f, 0.2f, false).AddComponent<ObjectMovement>();
        Set(platform, "m_movementType", LeanTweenType.easeInOutSine);
        Set(platform, "m_movementDirection", MovementDirection.Right);
        Set(platform, "m_time", 2f);
        Set(platform, "m_distance", 2f);
        Set(platform, "m_isRepeating", true);
        Box("NextBGM", 15f, 2.4f, 0.2f, 1f, true).AddComponent<PlayNextBGM>().bgmName = "BGM2";

        // Gathers every pickupable for Inventory's database: the twenty treasures and then the
        // cake, 21 in all.
        List<Pickupable> items = new List<Pickupable>();
        for (int i = 1; i <= 20; i++)
        {
            // Item i sits at x 16.5 + 0.5 i, so Item 1 is at 17 and Item 20 at 26.5, each with its
            // bottom at 2.0, just above the ground.
            Pickupable item = Box("Item " + i, 16.5f + i * 0.5f, 2.1f, 0.2f, 0.2f, true).AddComponent<Pickupable>();
            item.m_pickupableID = "Item_" + i;
            item.m_description = "Treasure " + i;
            item.k_description = "보물 " + i;
            item.c_description = "宝物 " + i;
            items.Add(item);
        }

        // The gate: a solid wall, its door with the trigger, and the dialogue the door shows
        GameObject gateWall = Box("Gate", 29f, 3.4f, 0.4f, 3f, false);
        Gate gate = Box("GateDoor", 28.8f, 2.4f, 1.2f, 1f, true, gateWall).AddComponent<Gate>();
        gate.gameObject.AddComponent<Animator>();
        // The gate's message is its own trigger at x 28.5, inactive at first; Gate keeps its
        // GameObject.
        gate.gateDialogue = Talk("GateDialogue", 28.5f, "Dialogue_Gate", "AutoDialogueRepeat",
            Say("Gate", "Twenty treasures open this gate."),
            Say("문", "보물 스무 개가 있어야 열려."),
            Say("门", "二十件宝物才能打开这扇门。")).gameObject;
        gate.gateDialogue.SetActive(false);

        // CakePickUp is a Pickupable, which lets it join the list; Find reaches the credits
        // Animators made earlier in Build.
        CakePickUp cake = Box("Cake", 31f, 2.2f, 0.4f, 0.4f, true).AddComponent<CakePickUp>();
        cake.m_pickupableID = "Cake";
        cake.m_mainCamera = mainCamera.GetComponent<Camera>();
        cake.m_roomCamera = roomCamera.GetComponent<Camera>();
        cake.m_HUD = hud.GetComponent<Canvas>();
        cake.m_faderImage = faderImage;
        cake.m_faderAnimator = fader.GetComponent<Animator>();
        cake.m_creditsAnimator = Find("Credits").GetComponent<Animator>();
        cake.m_timeCredits = Find("TimeCredits").GetComponent<Animator>();
        items.Add(cake);
        // Assigned last, so the database holds the cake as well as the treasures.
        inventory.m_pickupablesDatabase = items;

        return mina;
    }
}
