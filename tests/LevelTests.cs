using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the level as example/ builds it, frame by frame with keys held
public class LevelTests
{
    GameObject m_mina;

    float X { get { return m_mina.transform.position.x; } }
    float Y { get { return m_mina.transform.position.y; } }

    // A fresh save in which the intro dialogue is already finished
    public LevelTests()
    {
        // Every test starts from an empty save. The intro flag stops the intro dialogue from
        // holding her at the start.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Dialogue_Intro", 1);
    }

    void Load(string language = "en", bool isTimed = false)
    {
        Engine.NewGame();
        m_mina = Level.Load(language, isTimed);
        // The level runs ten frames before any test reads its state.
        Play(10);
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(keys);
        }
    }

    // Presses a key for one frame and lets it go
    static void Press(KeyCode key)
    {
        Play(1, key);
        Play(1);
    }

    void WalkTo(float x)
    {
        KeyCode key = X < x ? KeyCode.D : KeyCode.A;
        // Steps until she reaches or passes x from the side she started on. The 2000-frame cap
        // ends a walk that a wall or the closed gate blocks, and the gate test relies on that.
        for (int i = 0; i < 2000 && X < x == (key == KeyCode.D); i++)
        {
            Engine.Step(key);
        }
        Play(2);
    }

    static T Get<T>(string name)
    {
        return Level.Find(name).GetComponent<T>();
    }

    static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    [Fact]
    public void WalkingMovesMinaUpToHerSpeedAndTheCameraFollows()
    {
        Load();
        float start = X;
        // Thirty held frames reach full speed 1.5. The distance is checked as a range, not as
        // speed times time.
        Play(30, KeyCode.D);
        Assert.Equal(1.5f, m_mina.GetComponent<ObjectPhysics>().m_velocity.x, 3);
        Assert.InRange(X, start + 0.5f, start + 0.9f);
        Assert.Equal(X, Level.Find("Main Camera").transform.position.x);
        Assert.True(m_mina.GetComponent<Animator>().GetBool("isRunning"));

        Play(60, KeyCode.A);
        Assert.True(X < start);
        Assert.True(m_mina.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void JumpingWorksOnlyFromTheGround()
    {
        Load();
        Play(15, KeyCode.W);
        float keyHeight = Y;
        Assert.True(Y > 2.6f);
        Assert.True(m_mina.GetComponent<Animator>().GetBool("isJumping"));

        // A press in the air is not kept for the landing
        Play(1);
        Press(KeyCode.W);
        // Waits at most 100 frames for her to land. The five frames after landing would reveal a
        // jump kept from the air press.
        for (int i = 0; i < 100 && !m_mina.GetComponent<ObjectPhysics>().GetIsGrounded(); i++)
        {
            Play(1);
        }
        Play(5);
        Assert.True(m_mina.GetComponent<ObjectPhysics>().GetIsGrounded());
        Assert.Equal(2.16f, Y, 2);

        // The held pad button keeps the jump as high as the held key
        Play(15, KeyCode.JoystickButton0);
        // keyHeight was taken after the same 15 held frames, so both inputs must reach one height.
        Assert.Equal(keyHeight, Y, 2);
    }

    [Fact]
    public void FlyingLiftsHerOnlyInsideAPoweredFlyArea()
    {
        Load();
        // Without the fan switch saved, Space lifts her neither here nor at the fly area near x 7.
        Play(30, KeyCode.Space);
        Assert.True(Y < 2.2f);
        WalkTo(7f);
        Play(30, KeyCode.Space);
        Assert.True(Y < 2.2f);

        // The switch state is read on load, so it is set before reloading.
        PlayerPrefs.SetInt("FanSwitch_1", 1);
        Load();
        WalkTo(7f);
        Play(80, KeyCode.Space);
        Assert.True(Y > 3.5f);
        // After 150 frames without Space she must be back on the ground.
        Play(150);
        Assert.True(m_mina.GetComponent<ObjectPhysics>().GetIsGrounded());
    }

    [Fact]
    public void TheFanSwitchTogglesItsAreasAndIsSaved()
    {
        Load();
        Assert.False(Level.Find("FlyArea").activeSelf);
        WalkTo(5f);
        Assert.True(Level.Find("ButtonCanvas").activeSelf);
        Press(KeyCode.E);
        Assert.True(Level.Find("FlyArea").activeSelf);
        Assert.False(Level.Find("RedSwitch").activeSelf);

        // The reload shows the toggle was saved. The -1 default tells a missing key apart from a
        // saved 0.
        Load();
        Assert.True(Level.Find("FlyArea").activeSelf);
        WalkTo(5f);
        Press(KeyCode.E);
        Assert.False(Level.Find("FlyArea").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("FanSwitch_1", -1));
    }

    [Fact]
    public void SpikesHurtOnceASecondKillAndSheRespawns()
    {
        Load();
        CharacterStats stats = m_mina.GetComponent<CharacterStats>();
        // Walks left until the first spike hit, for at most 200 frames.
        for (int i = 0; i < 200 && stats.m_HitPoints == 3f; i++)
        {
            Engine.Step(KeyCode.A);
        }
        // The second hit comes 45 to 55 frames after the first, and the third within 50 frames
        // more.
        Play(45);
        Assert.Equal(2f, stats.m_HitPoints);
        Play(10);
        Assert.Equal(1f, stats.m_HitPoints);
        Play(50);
        Assert.Equal(0f, stats.m_HitPoints);
        Assert.Equal("Death", m_mina.GetComponent<Animator>().state);

        // Dead, she has no control: the inventory does not open
        Press(KeyCode.I);
        Assert.False(Get<Canvas>("Inventory").enabled);

        Play(100);
        // Respawn puts her back at the start x of 1.45 with 1 hit point, and counts the death in
        // the text and the save.
        Assert.Equal(1.45f, X, 2);
        Assert.Equal(1f, stats.m_HitPoints);
        Assert.Equal("1", TextOf("DeathText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
        Press(KeyCode.I);
        Assert.True(Get<Canvas>("Inventory").enabled);
    }

    [Fact]
    public void SheStartsAtTheSavedCheckpointWithTheSavedHitPoints()
    {
        PlayerPrefs.SetFloat("CheckpointX", 10f);
        PlayerPrefs.SetFloat("HP", 2f);
        Load();
        Assert.Equal(10f, X);
        Assert.Equal(2f, m_mina.GetComponent<CharacterStats>().m_HitPoints);

        // A timed run ignores the saved 2 and starts her at 1 hit point.
        Load(isTimed: true);
        Assert.Equal(1f, m_mina.GetComponent<CharacterStats>().m_HitPoints);

        PlayerPrefs.DeleteAll();
        Load();
        // With no save she starts at 1.45 with 3 hit points.
        Assert.Equal(1.45f, X);
        Assert.Equal(3f, m_mina.GetComponent<CharacterStats>().m_HitPoints);
    }

    [Fact]
    public void ItemsGoIntoTheInventoryWhichTheKeyShows()
    {
        Load();
        WalkTo(17.6f);
        // By x 17.6 she has picked up two items.
        Assert.Equal(2, m_mina.GetComponent<Inventory>().m_pickupables.Count);
        Assert.False(Get<Renderer>("Item 1").enabled);
        Assert.Equal("Treasure 2", TextOf("Slot 2"));
        Press(KeyCode.I);
        Assert.True(Get<Canvas>("Inventory").enabled);
        Press(KeyCode.I);
        Assert.False(Get<Canvas>("Inventory").enabled);

        // Saved items are hidden and back in the inventory, shown again in a time trial
        PlayerPrefs.SetInt("Item_3", 1);
        // Slot text follows the load language, and only the saved item is in the inventory.
        Load("ko");
        Assert.False(Level.Find("Item 3").activeSelf);
        Assert.Single(m_mina.GetComponent<Inventory>().m_pickupables);
        Assert.Equal("보물 3", TextOf("Slot 1"));
        // Item_3 is still saved, yet the timed run shows it.
        Load(isTimed: true);
        Assert.True(Level.Find("Item 3").activeSelf);
    }

    [Fact]
    public void TheGateOpensOnlyWithTwentyItems()
    {
        PlayerPrefs.SetFloat("CheckpointX", 28.3f);
        Load();
        WalkTo(29.5f);
        // The closed gate stops her near 28.64, short of 29.5.
        Assert.Equal(28.64f, X, 2);
        Press(KeyCode.E);
        Play(2);
        Assert.Equal("Gate:", TextOf("NameText"));

        for (int i = 1; i <= 20; i++)
        {
            PlayerPrefs.SetInt("Item_" + i, 1);
        }
        Load();
        // The checkpoint at 28.3 is within reach of the gate, so E works without walking.
        Press(KeyCode.E);
        // Fifty frames let the gate open and its dialogue close.
        Play(50);
        Assert.False(Level.Find("GateDoor").activeSelf);
        Assert.False(Level.Find("DialogueCanvas").activeSelf);
        WalkTo(29.5f);
        Assert.True(X >= 29.5f);
    }

    [Fact]
    public void ADialogueFreezesHerUntilItEndsAndIsNotShownAgain()
    {
        // Clears the intro flag the constructor set, so the intro dialogue plays.
        PlayerPrefs.DeleteAll();
        Load();
        WalkTo(2.4f);
        Assert.Equal("Grandma:", TextOf("NameText"));
        // Holding D does not move her while the dialogue runs.
        Play(20, KeyCode.D);
        Assert.Equal("Hello, Mina!", TextOf("DialogueText"));
        Assert.Equal(2.4f, X, 1);

        Press(KeyCode.Mouse0);
        Assert.Equal("Br", TextOf("DialogueText"));
        Press(KeyCode.E);
        Assert.False(Level.Find("DialogueCanvas").activeSelf);
        WalkTo(4f);
        Assert.False(Level.Find("Dialogue").activeSelf);

        // The finished dialogue is saved, so a reload keeps it hidden.
        Load();
        Assert.False(Level.Find("Dialogue").activeSelf);
        // Clearing the save again lets the dialogue replay in Chinese.
        PlayerPrefs.DeleteAll();
        Load("zh");
        WalkTo(2.4f);
        Assert.Equal("奶奶:", TextOf("NameText"));
    }

    [Fact]
    public void TheBgmTriggerFadesToTheNextMusicAndHides()
    {
        Load();
        Assert.True(Get<AudioSource>("Sound_0_BGM1").isPlaying);
        WalkTo(15.3f);
        Assert.True(Get<AudioSource>("Sound_1_BGM2").isPlaying);
        Assert.False(Get<AudioSource>("Sound_0_BGM1").isPlaying);
        Play(60);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(Level.Find("NextBGM").activeSelf);

        // Console output is captured to catch the message for an unknown sound name, and restored
        // before asserting.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        AudioMgr.instance.PlaySound("Rain");
        Console.SetOut(console);
        Assert.Contains("No sound found", log.ToString());
    }

    [Fact]
    public void TheEnemyPatrolsLeftIdlesAndTurnsRight()
    {
        Load();
        Transform enemy = Level.Find("Enemy").transform;
        Animator animator = Get<Animator>("Enemy");
        Play(40);
        Assert.True(enemy.position.x < -5.5f);
        Assert.True(animator.GetBool("isWalking"));
        Play(70);
        float stop = enemy.position.x;
        Assert.True(animator.GetBool("isIdle"));
        Play(60);
        Assert.True(enemy.position.x > stop);
        Assert.True(Get<SpriteRenderer>("Enemy").flipX);
    }

    [Fact]
    public void ThePlatformSwingsAndTheSeeThroughObjectFades()
    {
        Load();
        Transform platform = Level.Find("Platform").transform;
        Play(90);
        // Load already ran ten frames, so these checks fall 100 and 200 frames into the level.
        Assert.Equal(15f, platform.position.x, 1);
        Play(100);
        Assert.Equal(13f, platform.position.x, 1);

        // Standing at 9.5 fades the object to 0.3 and at 10.8 it returns to full. Thirty frames
        // let each fade finish.
        WalkTo(9.5f);
        Play(30);
        Assert.Equal(0.3f, Get<SpriteRenderer>("SeeThrough").color.a, 2);
        WalkTo(10.8f);
        Play(30);
        Assert.Equal(1f, Get<SpriteRenderer>("SeeThrough").color.a, 2);
    }

    [Fact]
    public void TouchingTheBalloonHidesIt()
    {
        Load();
        WalkTo(11f);
        Assert.False(Level.Find("Balloon").activeSelf);
    }

    // Reads the intro, collects the items, opens the gate and walks to the cake
    void PlayToTheCake()
    {
        WalkTo(2.4f);
        Press(KeyCode.E);
        // Two E presses get through the intro dialogue.
        Press(KeyCode.E);
        WalkTo(28.6f);
        Press(KeyCode.E);
        // Fifty frames let the gate open before she walks on.
        Play(50);
        WalkTo(31f);
    }

    [Fact]
    public void TheCakeEndsTheGameWithCreditsOrTheTime()
    {
        // Starting beside the cake, reaching it must save Finished.
        PlayerPrefs.SetFloat("CheckpointX", 30.5f);
        Load();
        WalkTo(31f);
        Assert.Equal(1, PlayerPrefs.GetInt("Finished"));
        Assert.True(Get<Renderer>("Cake").enabled);

        PlayerPrefs.DeleteAll();
        Load();
        PlayToTheCake();
        // Untimed, the ending switches to the room camera, then plays the credits, then requests
        // quit.
        Play(60);
        Assert.True(Level.Find("Room Camera").activeSelf);
        Assert.False(Level.Find("Main Camera").activeSelf);
        Assert.False(m_mina.activeSelf);
        Play(500);
        Assert.Equal("Credits", Get<Animator>("Credits").state);
        Play(400);
        Assert.True(Engine.quitRequested);

        PlayerPrefs.DeleteAll();
        Load(isTimed: true);
        PlayToTheCake();
        // The timed run shows elapsed time as 0:00:ss, matching Secs rounded to two digits, so the
        // run must take under a minute.
        Assert.Matches("^0:00:[0-5][0-9]$", TextOf("ScoreText"));
        Assert.Equal(TextOf("ScoreText"), "0:00:" + PlayerPrefs.GetFloat("Secs").ToString("00"));
        Assert.Equal("TimeCredits", Get<Animator>("TimeCredits").state);
        Play(400);
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void ARebindingIsSavedAndReadBack()
    {
        Load();
        InputManager input = Singleton<InputManager>.Instance;
        Assert.Equal(KeyCode.JoystickButton0, input.FindInputKeyCode("Jump", InputType.Gamepad));
        // An unbound action gives KeyCode.None.
        Assert.Equal(KeyCode.None, input.FindInputKeyCode("Dance", InputType.Keyboard));
        input.AssignInput("Left", KeyCode.J, InputType.Keyboard);

        // After the reload A no longer moves her and J does, so the binding was saved.
        Load();
        float start = X;
        Play(20, KeyCode.A);
        Assert.Equal(start, X);
        Play(20, KeyCode.J);
        Assert.True(X < start);
    }
}
