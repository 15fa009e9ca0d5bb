// The host program: plays the Unity engine's part for the scripts of src/. It builds each scene's
// objects, opens scene 0, and runs one frame for each line typed.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the scripts through the shared SceneManager.objects list. Open appends a scene's objects
/// to it, Frame sends messages to what it holds, and State reads it back. The scripts change the
/// list through LoadScene and Destroy.
/// </summary>
public static class Host
{
    /// <summary>
    /// Index of the scene last passed to Open. State shows slider values and the listener volume
    /// only when it is 4.
    /// </summary>
    public static int scene;

    public static void Main()
    {
        // Application.Quit only sets this flag, so the quitting frame still finishes and prints
        // its state before the loop stops.
        bool quit = false;
        Application.quitting += () => quit = true;
        Open(0);
        Console.WriteLine(State());
        string line;
        // The loop ends on a quit or when input runs out, since ReadLine then gives null.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A line that throws skips the rest of its frame, including any Updates not yet run
            // and the printing of its state line.
            try
            {
                Frame(line);
            }
            catch (Exception e)
            {
                // As the engine does, a failing line is logged and the game goes on.
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    // Builds the scene's objects, then calls Awake and Start on them; kept objects stay as they are.
    public static void Open(int index)
    {
        scene = index;
        // Cleared so the request that led here is not served again at the end of the next frame. A
        // LoadScene made inside Awake or Start sets it anew.
        SceneManager.requestedScene = null;
        // LoadScene has already removed every object not marked kept, so the list holds only kept
        // objects and Build appends after them. With one kept object, kept is 1 and Skip(1) leaves
        // only the new ones.
        int kept = SceneManager.objects.Count;
        Build(index);
        GameObject[] built = SceneManager.objects.Skip(kept).ToArray();
        // Every new object gets Awake before any gets Start.
        foreach (GameObject o in built)
        {
            o.SendMessage("Awake");
        }
        // An object that an Awake removed from the list, through Destroy or LoadScene, gets no
        // Start.
        foreach (GameObject o in built.Where(SceneManager.objects.Contains))
        {
            o.SendMessage("Start");
        }
    }

    // One frame: the typed input, then Update on every script, then the scene that was asked for.
    public static void Frame(string line)
    {
        // An empty line gives the command "", which matches no branch and only runs the Updates.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // Names are matched case-sensitively, and TryParse also accepts a number such as "0",
        // which becomes Space.
        if (Enum.TryParse(command, out KeyCode key))
        {
            Input.keyDown = key;
        }
        else if (command == "click")
        {
            // Takes the first script with a public method of that name, in list order and then
            // component order. If none has it, First throws and Main logs the error.
            MonoBehaviour button = SceneManager.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .First(s => s.GetType().GetMethod(words[1]) != null);
            // An optional third word is passed as an int: "click PlaySoundEffect 0" calls
            // PlaySoundEffect(0).
            object[] args = words.Length > 2 ? new object[] { int.Parse(words[2]) } : null;
            button.GetType().GetMethod(words[1]).Invoke(button, args);
        }
        else if (command == "enter" || command == "exit")
        {
            GameObject ball = GameObject.FindGameObjectWithTag("Top");
            GameObject other = GameObject.FindGameObjectWithTag(words[1]);
            string message = command == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
            // Both sides get the message, each with the other's collider.
            ball.SendMessage(message, other.GetComponent<Collider2D>());
            other.SendMessage(message, ball.GetComponent<Collider2D>());
            // Only LeftGround and RightGround end in Ground, so only a landing on a ground also
            // sends a collision, after the trigger messages.
            if (command == "enter" && words[1].EndsWith("Ground"))
            {
                ball.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
                other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ball });
            }
        }
        else if (command == "slider")
        {
            Slider slider = SceneManager.objects.First(o => o.name == words[1]).GetComponent<Slider>();
            // The number is read with a dot, as in 0.5. The stub slider calls its listeners only
            // when the value changes.
            slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
        }
        // Loops over a copy because an Update may change the list. Objects removed mid-loop still
        // get their Update this frame.
        foreach (GameObject o in SceneManager.objects.ToArray())
        {
            o.SendMessage("Update");
        }
        // Cleared after the Updates, so GetKeyDown reports the key for one frame only.
        Input.keyDown = null;
        // The scene switch waits until the frame's Updates are done.
        if (SceneManager.requestedScene != null)
        {
            Open(SceneManager.requestedScene.Value);
        }
        Console.WriteLine(State());
    }

    // The scene index, the time scale and what the scene shows.
    public static string State()
    {
        string state = "scene " + scene + " | time " + Time.timeScale;
        foreach (GameObject o in SceneManager.objects)
        {
            Rigidbody2D body = o.GetComponent<Rigidbody2D>();
            // Text takes precedence over TextMeshProUGUI when an object has both.
            string label = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMeshProUGUI>()?.text;
            Slider slider = o.GetComponent<Slider>();
            if (body != null)
            {
                state += " | ball " + o.transform.position + " velocity " + body.velocity;
            }
            if (label != null)
            {
                state += " | " + o.name + " " + label;
            }
            if (slider != null && scene == 4)
            {
                state += " | " + o.name + " " + slider.value.ToString(CultureInfo.InvariantCulture);
            }
        }
        if (scene == 4)
        {
            state += " | volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture);
        }
        return state;
    }

    /// <summary>
    /// Scenes 0, 1 and 4 get their own objects. Scenes 2, 3 and 5 get only a back button, and any
    /// other index builds nothing.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            GameObject menu = new GameObject("Menu");
            menu.AddComponent<Mainmenu>();
            menu.AddComponent<singleplayerscene>();
            menu.AddComponent<chineseplay>();
            menu.AddComponent<sss>();
            menu.AddComponent<shouming>();
        }
        else if (index == 1)
        {
            // Tagged objects are named after their tag, which the enter and exit commands look up.
            GameObject ball = Tagged("Top");
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<BallControl>().vurses = Clip("vurus");
            LRSC lrsc = ball.AddComponent<LRSC>();
            lrsc.leftScoreText = Label<Text>("LeftScoreText");
            lrsc.rightScoreText = Label<Text>("RightScoreText");
            TeleportOnCollision teleport = ball.AddComponent<TeleportOnCollision>();
            teleport.leftScoreText = Label<TextMeshProUGUI>("LeftScoreTMP");
            teleport.rightScoreText = Label<TextMeshProUGUI>("RightScoreTMP");

            Tagged("LeftPlace");
            Tagged("RightPlace").AddComponent<RightPlace>().vurus = Clip("vurus");
            // The scoring scripts move the ball to one of these two spawn points.
            Tagged("LeftSpawn").transform.position = new Vector2(-5, 3);
            Tagged("RightSpawn").transform.position = new Vector2(5, 3);

            GameObject rightGround = Tagged("RightGround");
            rightGround.AddComponent<AudioSource>().clip = Clip("sayi");
            rightGround.AddComponent<ScoreManager>().scoreText = Label<Text>("RightGroundScore");
            GameObject leftGround = Tagged("LeftGround");
            leftGround.AddComponent<AudioSource>().clip = Clip("sayi");
            leftGround.AddComponent<ScoreManagerRight>().scoreText = Label<Text>("LeftGroundScore");
            leftGround.AddComponent<rakipspawn>();

            // The pause panel starts inactive.
            GameObject panel = new GameObject("PausePanel");
            panel.SetActive(false);
            new GameObject("Pause").AddComponent<PauseMenu>().pausePanel = panel;
            new GameObject("SoundEffect").AddComponent<SesEfekti>().sesEfekti = Clip("efekt");
        }
        else if (index == 4)
        {
            GameObject music = new GameObject("Music");
            AudioManager manager = music.AddComponent<AudioManager>();
            manager.audioSource = music.AddComponent<AudioSource>();
            manager.audioSource.clip = Clip("muzik");
            manager.volumeSlider = music.AddComponent<Slider>();

            // The sound-effect slider and its source sit on the object that AudioSettings keeps.
            GameObject sound = new GameObject("Sound");
            AudioSettings settings = sound.AddComponent<AudioSettings>();
            settings.soundSlider = sound.AddComponent<Slider>();
            settings.soundEffectSources = new[] { sound.AddComponent<AudioSource>() };
            settings.soundEffectSources[0].clip = Clip("efekt");

            GameObject master = new GameObject("Master");
            Slider masterSlider = master.AddComponent<Slider>();
            // Set to 1 before the listener is added. The change from 0 therefore does not call
            // SetAudio.
            masterSlider.value = 1;
            masterSlider.onValueChanged.AddListener(master.AddComponent<Soundsett>().SetAudio);
        }
        // Every scene but the menu and the game has a button back to the menu.
        if (index == 2 || index == 5)
        {
            new GameObject("Back").AddComponent<backto>();
        }
        else if (index == 3)
        {
            new GameObject("Back").AddComponent<backtomenu>();
        }
        else if (index == 4)
        {
            new GameObject("Back").AddComponent<zzz>();
        }
    }

    /// <summary>
    /// Each tagged object gets a Collider2D for Frame to pass in trigger messages.
    /// </summary>
    static GameObject Tagged(string tag)
    {
        GameObject o = new GameObject(tag);
        o.tag = tag;
        o.AddComponent<Collider2D>();
        return o;
    }

    /// <summary>
    /// A separate object named name holds the label, so State prints the name followed by the text.
    /// </summary>
    static T Label<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// A clip holds only a name, which AudioSource prints when it plays.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
