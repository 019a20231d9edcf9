/*
 * Runs the level from a console. The arguments choose the language, the prefs file and the time
 * trial; then each input line names the keys to hold and a frame count, steps the engine that many
 * frames and prints one status line. The line show dumps every object instead. The loop ends at
 * the end of input or once the game asks to quit, and the prefs are saved then.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: does the menu's part from the arguments, loads the level and runs the
/// frame loop with keys read from standard input.
/// </summary>
public static class Program
{
    static GameObject s_mina;

    public static void Main(string[] args)
    {
        string language = "en";
        string prefsFile = "playerprefs.txt";
        bool isTimed = false;
        // Unknown arguments are skipped, and a trailing --lang or --prefs without a value is
        // ignored.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--lang" && i + 1 < args.Length)
            {
                language = args[++i];
            }
            else if (args[i] == "--prefs" && i + 1 < args.Length)
            {
                prefsFile = args[++i];
            }
            else if (args[i] == "--timed")
            {
                isTimed = true;
            }
        }
        // Fixes number formatting and int.Parse to the invariant culture, so 1.5 prints with a dot
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.UseFile(prefsFile);
        s_mina = Level.Load(language, isTimed);

        foreach (GameObject go in Engine.Objects)
        {
            Console.WriteLine("{0} at {1}", go.name, Where(go));
        }

        string line;
        // Application.Quit only raises quitRequested, so the loop checks it before reading the
        // next line.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "show")
            {
                Show();
                continue;
            }
            KeyCode[] keys;
            int frames = 1;
            try
            {
                // A line such as Space+D 10 holds both keys for 10 frames, while - holds none. Key
                // names are case-sensitive, and a bad name or count is caught below without
                // running a frame. A count of zero or less runs no frame but still prints the
                // status.
                keys = words[0] == "-" ? new KeyCode[0] : words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
                frames = words.Length > 1 ? int.Parse(words[1]) : 1;
            }
            catch (Exception)
            {
                Console.WriteLine("? give KEYS FRAMES, with KEYS as KeyCode names joined by + or - for none, or show");
                continue;
            }
            // Stops partway through the count if a frame requests quitting.
            for (int i = 0; i < frames && !Engine.quitRequested; i++)
            {
                Engine.Step(keys);
            }
            Console.WriteLine(Status());
        }
        PlayerPrefs.Save();
    }

    static string Where(GameObject go)
    {
        return string.Format("({0:0.00}, {1:0.00})", go.transform.position.x, go.transform.position.y);
    }

    static string Status()
    {
        Animator animator = s_mina.GetComponent<Animator>();
        // Lists only those of the three bools that are set.
        string bools = string.Join(" ", new[] { "isIdle", "isRunning", "isJumping" }.Where(animator.GetBool));
        GameObject dialogueCanvas = Level.Find("DialogueCanvas");
        string dialogue = dialogueCanvas.activeSelf
            ? " | " + Level.Find("NameText").GetComponent<Text>().text + " " + Level.Find("DialogueText").GetComponent<Text>().text
            : string.Empty;
        // Names the clip of each AudioSource that is playing.
        string sounds = string.Join(" ", Engine.Objects.Select(go => go.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying).Select(s => s.clip.name));
        string score = Level.Find("ScoreText").GetComponent<Text>().text;
        string cameras = string.Join(" ", Engine.Objects.Where(go => go.activeInHierarchy && go.GetComponent<Camera>() != null).Select(go => go.name));
        // Volume is argument 13 and goes in the sound part; the score part is left out while the
        // score text is empty.
        return string.Format("t {0:0.00} | Mina {1} {2} | HP {3} | deaths {4} | items {5}, inventory {6}{7} | sound {8} at {13:0.00} | anim {9} {10} | camera {11}{12}",
            Time.time, Where(s_mina), s_mina.GetComponent<ObjectPhysics>().GetIsGrounded() ? "grounded" : "in the air",
            s_mina.GetComponent<CharacterStats>().m_HitPoints, Level.Find("DeathText").GetComponent<Text>().text,
            s_mina.GetComponent<Inventory>().m_pickupables.Count, Level.Find("Inventory").GetComponent<Canvas>().enabled ? "shown" : "hidden",
            dialogue, sounds, animator.state ?? "-", bools, cameras, score == string.Empty ? string.Empty : " | score " + score, AudioListener.volume);
    }

    static void Show()
    {
        foreach (GameObject go in Engine.Objects)
        {
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Animator animator = go.GetComponent<Animator>();
            Text text = go.GetComponent<Text>();
            // Prints the active state, the position and, where the object has them, sprite alpha
            // and flip, Animator state and text.
            Console.WriteLine("{0} | {1} | {2}{3}{4}{5}", go.name, go.activeInHierarchy ? "active" : "inactive", Where(go),
                sprite == null ? string.Empty : string.Format(" | alpha {0:0.00}{1}", sprite.color.a, sprite.flipX ? " flipped" : string.Empty),
                animator == null ? string.Empty : " | state " + (animator.state ?? "-"),
                text == null ? string.Empty : " | text " + text.text);
        }
    }
}
