/*
 * Each test drives the scripts with the same text commands the console host takes, through
 * Host.Open and Host.Frame. It then checks Host.scene, the line State returns, or the captured
 * console text. Where a script holds a random draw, a score or a tag match, a test sets that field
 * through Find or a static member before the frame that depends on it. This pins the outcome or
 * shortens a long run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test opens a scene of the host program and plays typed lines through the real scripts.
// The scripts share static state, so the tests stay in this one class, run one at a time, and
// each starts from a clean engine; what the scripts log or play is read from the console.
public class GameTests
{
    /// <summary>
    /// Receives everything written to the console during the test: Debug output, the sound lines of
    /// AudioSource, and the state line each Frame prints.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one. It clears
    /// the scene list and the singleton, and restores the time scale and listener volume.
    /// </summary>
    public GameTests()
    {
        SceneManager.objects.Clear();
        AudioSettings.instance = null;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // A fresh temporary file, so no saved value from another test or from the user's own file
        // is read. Setting the path also drops the cached values.
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(output);
    }

    /// <summary>
    /// Open appends to whatever the list holds, so a test that calls Play twice must clear the list
    /// itself in between.
    /// </summary>
    private static void Play(int scene, params string[] lines)
    {
        Host.Open(scene);
        Frames(lines);
    }

    private static void Frames(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Frame(line);
        }
    }

    /// <summary>
    /// Takes the first object with that name and throws if there is none. It gives null if the
    /// object lacks the component.
    /// </summary>
    private static T Find<T>(string name)
    {
        return SceneManager.objects.First(o => o.name == name).GetComponent<T>();
    }

    [Theory]
    [InlineData("Multiplayer", 1)]
    [InlineData("singleplayer", 1)]
    [InlineData("playgame", 1)]
    [InlineData("settings", 4)]
    [InlineData("shuoming", 5)]
    public void MenuButtonsOpenTheirScenes(string button, int scene)
    {
        // The click goes to the first script that has a public method with the button's name, and
        // the scene switch happens at the end of that frame.
        Play(0, "click " + button);
        Assert.Equal(scene, Host.scene);
    }

    [Fact]
    public void ExitLogsAndQuits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed again because the event is static and would otherwise fire in
        // later tests.
        Application.quitting += onQuit;
        Play(0, "click Exit");
        Application.quitting -= onQuit;
        Assert.True(quit);
        Assert.Contains("AAAAAAAAAAAAAUUUUUUUUUUUGGGGGGGGGHHHHHHHH!!!!!!!!!", output.ToString());
    }

    [Theory]
    [InlineData(2, "back")]
    [InlineData(3, "backmenu")]
    [InlineData(4, "backtomenu")]
    public void BackButtonsOpenTheMenu(int scene, string button)
    {
        Play(scene, "click " + button);
        Assert.Equal(0, Host.scene);
    }

    [Fact]
    public void PauseTogglesResumesAndLeavesForTheMenu()
    {
        // Escape shows the panel and stops time. Clicking TogglePause while paused restores time,
        // and ResumeGame hides the panel.
        Play(1, "Escape");
        GameObject panel = SceneManager.objects.First(o => o.name == "PausePanel");
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Frame("click TogglePause");
        Assert.Equal(1, Time.timeScale);
        Frames("Escape", "click ResumeGame");
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Resume clears the pause, so the next Escape pauses again.
        Host.Frame("Escape");
        Assert.Equal(0, Time.timeScale);
        // Leaving for the menu restores the time scale, so the menu does not open frozen.
        Host.Frame("click GoToMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Host.scene);
    }

    [Fact]
    public void SpaceInLeftPlaceThrowsUpRightWithSound()
    {
        // (7.07, 7.07) is a vector of length 10 at 45 degrees, since 10 divided by the square root
        // of 2 is about 7.07.
        Play(1, "enter LeftPlace", "Space");
        Assert.Contains("velocity (7.07, 7.07)", Host.State());
        Assert.Contains("sound: vurus", output.ToString());
    }

    [Fact]
    public void PlayersHitOnlyInsideTheirOwnZone()
    {
        // A Space before the ball enters LeftPlace and one after it leaves both leave the ball
        // still.
        Play(1, "Space", "enter LeftPlace", "exit LeftPlace", "Space");
        Assert.Contains("velocity (0.00, 0.00)", Host.State());
        // A miss chance of 1 keeps the computer from moving the ball. Any later velocity then
        // comes from the keys alone.
        Find<RightPlace>("RightPlace").missChance = 1;
        // With RightPlace entered last, Space does nothing. The next M then throws up and to the
        // left.
        Frames("enter RightPlace", "enter LeftPlace", "M", "enter RightPlace", "Space");
        Assert.Contains("velocity (0.00, 0.00)", Host.State());
        Host.Frame("M");
        Assert.Contains("velocity (-7.07, 7.07)", Host.State());
    }

    [Theory]
    [InlineData(0, "velocity (-7.07, 7.07)", "Topa 10 kuvvetle vuruldu!")]
    [InlineData(1, "velocity (0.00, 0.00)", "Topa vurulmadı!")]
    public void ComputerHitsTheBallUpLeftOrMissesWithSound(float missChance, string velocity, string log)
    {
        Play(1);
        // Set after Open and before the trigger. The two rows pin the random draw at its two ends,
        // 0 and 1.
        Find<RightPlace>("RightPlace").missChance = missChance;
        Host.Frame("enter RightPlace");
        Assert.Contains(velocity, Host.State());
        Assert.Contains("sound: vurus", output.ToString());
        Assert.Contains(log, output.ToString());
    }

    [Fact]
    public void LrscSendsTheBallToTheOtherSpawnAndCountsPointsForOneMatch()
    {
        Play(1);
        // Gives the second scoring script tags that match no ground, so only LRSC reacts to the
        // landings below.
        TeleportOnCollision other = Find<TeleportOnCollision>("Top");
        other.targetTagLeft = other.targetTagRight = "None";
        // A nonzero start velocity shows that the landing resets it to zero.
        Find<Rigidbody2D>("Top").velocity = new Vector2(1, 1);
        // A landing on LeftGround sends the ball to the right spawn at (5, 3) and adds one to the
        // right score. RightGround does the reverse.
        Host.Frame("enter LeftGround");
        Assert.Contains("ball (5.00, 3.00) velocity (0.00, 0.00) | LeftScoreText Sol: 0 | RightScoreText Sağ: 1", Host.State());
        Host.Frame("enter RightGround");
        Assert.Contains("ball (-5.00, 3.00) velocity (0.00, 0.00) | LeftScoreText Sol: 1 | RightScoreText Sağ: 1", Host.State());
        // The scores are static, so this checks that reopening the game scene through the menu
        // starts them at zero again.
        Frames("Escape", "click GoToMenu", "click Multiplayer");
        Assert.Contains("LeftScoreText Sol: 0 | RightScoreText Sağ: 0", Host.State());
    }

    [Theory]
    [InlineData("LeftGround", 3, 9, "🎉 Sağ Oyuncu Kazandı! 🎉")]
    [InlineData("RightGround", 9, 3, "🎉 Sol Oyuncu Kazandı! 🎉")]
    public void LrscResetsBothScoresAtTen(string ground, int left, int right, string log)
    {
        Play(1);
        // Starting one point short of ten on one side, a single landing reaches ten, and both
        // scores go back to zero.
        LRSC.leftScore = left;
        LRSC.rightScore = right;
        Host.Frame("enter " + ground);
        Assert.Contains("LeftScoreText Sol: 0 | RightScoreText Sağ: 0", Host.State());
        Assert.Contains(log, output.ToString());
    }

    [Fact]
    public void TeleportOnCollisionCountsOnTextMeshProLabelsWithoutReset()
    {
        Play(1);
        // Here the right score passes from 9 to 10 and is not reset. It stays at 10 through the
        // next landing.
        TeleportOnCollision.rightScore = 9;
        LRSC other = Find<LRSC>("Top");
        other.targetTagLeft = other.targetTagRight = "None";
        Host.Frame("enter LeftGround");
        Assert.Contains("ball (5.00, 3.00)", Host.State());
        Assert.Contains("LeftScoreTMP Sol: 0 | RightScoreTMP Sağ: 10", Host.State());
        Assert.Contains("Sağ kazandı!", output.ToString());
        Host.Frame("enter RightGround");
        Assert.Contains("ball (-5.00, 3.00)", Host.State());
        Assert.Contains("LeftScoreTMP Sol: 1 | RightScoreTMP Sağ: 10", Host.State());
        // Like LRSC, these static scores start from zero again after a return through the menu.
        Frames("Escape", "click GoToMenu", "click Multiplayer");
        Assert.Contains("LeftScoreTMP Sol: 0 | RightScoreTMP Sağ: 0", Host.State());
    }

    [Fact]
    public void MissingSpawnOnlyWarnsAndOnlyLrscCounts()
    {
        Play(1);
        // With RightSpawn gone, the landing leaves the ball at (0, 0). Each scoring script logs
        // its own warning, and only LRSC adds the point.
        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("RightSpawn"));
        Host.Frame("enter LeftGround");
        Assert.Contains("ball (0.00, 0.00)", Host.State());
        Assert.Contains("RightScoreText Sağ: 1 | LeftScoreTMP Sol: 0 | RightScoreTMP Sağ: 0", Host.State());
        Assert.Contains("Warning: RightSpawn tag'lı spawn noktası bulunamadı!", output.ToString());
        Assert.Contains("Warning: RightSpawn tag'lı obje bulunamadı!", output.ToString());
    }

    [Theory]
    [InlineData("RightGround", 2)]
    [InlineData("LeftGround", 3)]
    public void FiveLandingsOpenTheEndScene(string ground, int scene)
    {
        Play(1);
        // The scene must stay 1 before each of the five landings. The fifth one switches it.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(1, Host.scene);
            Host.Frame("enter " + ground);
        }
        Assert.Equal(scene, Host.scene);
        // The state line printed after the fourth landing still shows the ground's label at 4.
        // After the fifth the scene has changed and the label is gone.
        Assert.Contains(ground + "Score 4", output.ToString());
        // Each landing plays the ground's clip once, so five landings give five sound lines.
        Assert.Equal(5, Regex.Matches(output.ToString(), "sound: sayi").Count);
    }

    [Fact]
    public void OpponentGroundLogsItsPointFromTenOn()
    {
        Play(1);
        // Starting ScoreManagerRight at -10 delays its point line. Nine landings print the
        // counter's line nine times and no point line, and the tenth prints the point line.
        Find<ScoreManagerRight>("LeftGround").score = -10;
        for (int i = 0; i < 9; i++)
        {
            Host.Frame("enter LeftGround");
        }
        Assert.Equal(9, Regex.Matches(output.ToString(), "WRQEQWREQRWEQWERQWRE").Count);
        Assert.DoesNotContain("raip skor aldı", output.ToString());
        Host.Frame("enter LeftGround");
        Assert.Contains("raip skor aldı", output.ToString());
    }

    [Fact]
    public void OpponentCounterCountsOnlyWhenTaggedLeftGround()
    {
        Play(1);
        // A second counter on RightGround prints nothing when RightGround is entered, so the
        // counter depends on the tag of the object it sits on.
        GameObject.FindGameObjectWithTag("RightGround").AddComponent<rakipspawn>();
        Host.Frame("enter RightGround");
        Assert.DoesNotContain("WRQEQWREQRWEQWERQWRE", output.ToString());
    }

    [Fact]
    public void MusicSliderStartsAtTheSourceVolumeAndSetsIt()
    {
        Play(4);
        AudioManager manager = Find<AudioManager>("Music");
        // The stub source starts at volume 1, and Start copies that into the slider.
        Assert.Equal(1, manager.volumeSlider.value);
        Host.Frame("slider Music 0.5");
        Assert.Equal(0.5f, manager.audioSource.volume);
    }

    [Fact]
    public void AudioManagerWithoutSourceLogsAndLeavesTheSliderUnhooked()
    {
        // Built by hand without an AudioSource, so Start finds the source missing.
        GameObject music = new GameObject("Music");
        AudioManager manager = music.AddComponent<AudioManager>();
        manager.volumeSlider = music.AddComponent<Slider>();
        music.SendMessage("Start");
        // A hooked listener would throw on the missing source.
        manager.volumeSlider.value = 0.5f;
        Assert.Contains("Error: AudioSource veya VolumeSlider eksik!", output.ToString());
    }

    [Fact]
    public void SoundVolumeIsKeptAcrossScenesAndLoadedByTheNextRun()
    {
        Play(4);
        Assert.Contains("Sound 1", Host.State());
        Frames("slider Sound 0.3", "click backtomenu", "click settings");
        // After the return to the menu and back to settings, exactly one AudioSettings object is
        // in the scene, and it keeps the 0.3 that was set.
        Assert.Single(SceneManager.objects, o => o.GetComponent<AudioSettings>() != null);
        Assert.Equal(0.3f, AudioSettings.instance.soundEffectSources[0].volume);

        // Setting the path reads the saved file anew, as a new run does.
        SceneManager.objects.Clear();
        AudioSettings.instance = null;
        // Assigning the path its own value drops the cached prefs, so the next read comes from the
        // saved file.
        PlayerPrefs.path = PlayerPrefs.path;
        Play(4);
        Assert.Contains("Sound 0.3", Host.State());
        Assert.Equal(0.3f, AudioSettings.instance.soundEffectSources[0].volume);
    }

    [Fact]
    public void SoundEffectsPlayByNumberAndIgnoreOtherNumbers()
    {
        // Only index 0 plays, once for each of the two methods. The indexes 1 and -1 play nothing,
        // so two sound lines are counted.
        Play(4, "click PlaySoundEffect 0", "click PlayOneShotSoundEffect 0", "click PlaySoundEffect 1", "click PlayOneShotSoundEffect -1");
        Assert.Equal(2, Regex.Matches(output.ToString(), "sound: efekt").Count);
    }

    [Fact]
    public void MasterSliderSetsTheListenerVolume()
    {
        // Moving the Master slider calls Soundsett.SetAudio, which sets the listener volume to the
        // slider's value.
        Play(4, "slider Master 0.2");
        Assert.Equal(0.2f, AudioListener.volume);
    }

    [Fact]
    public void VPlaysTheSoundEffect()
    {
        // V in the game scene plays the SesEfekti clip, which Host names efekt.
        Play(1, "V");
        Assert.Contains("sound: efekt", output.ToString());
    }
}
