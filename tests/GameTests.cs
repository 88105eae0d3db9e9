/*
 * Drives the example scenes through PlayerLoop one frame at a time and checks what the scripts do
 * to objects, texts, colors, the time scale and the loaded scene name. Load points the scene
 * builder at Scenes.Build, resets the quit flag and time scale a previous test may leave behind,
 * queues the scene and plays one empty frame, so the scene exists and its scripts have run Start
 * and a first Update. Frames then plays frames with the given names held. The helpers go through
 * GameObject.Find, so a hidden or destroyed object gives null and they throw. A press counts only
 * on the frame a name goes from unheld to held, which is why tests put an empty frame between two
 * presses of one name.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Cada prueba carga su escena de example/ y juega cuadros con el bucle del sustituto
public class GameTests
{
    /// <summary>
    /// Last scene name built; being static, it keeps its value until the next build.
    /// </summary>
    static string loaded;

    static void Load(string scene)
    {
        PlayerLoop.BuildScene = name => Scenes.Build(loaded = name);
        PlayerLoop.QuitCalled = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        PlayerLoop.Frame();
    }

    static void Frames(int count, params string[] held)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame(held);
        }
    }

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;
    static Color ColorOf(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color;
    static string Text(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Parses timer text such as "00:01:000" into 1.0 seconds.
    /// </summary>
    static double Seconds(string text) => TimeSpan.ParseExact(text, @"mm\:ss\:fff", null).TotalSeconds;

    [Fact]
    public void MenuMovesHighlightAndLoadsScreen1()
    {
        Load("Menu");
        Assert.Equal(Color.gray, ColorOf("Jugar"));
        Frames(1, "DownArrow");
        Assert.Equal(Color.gray, ColorOf("Salir"));
        Assert.Equal(Color.white, ColorOf("Jugar"));
        Assert.True(GameObject.Find("Menu").GetComponent<AudioSource>().isPlaying);
        Frames(1);
        Frames(1, "UpArrow");
        Frames(1, "Return");
        // LoadScene only queues the scene, so the name shows up one frame after Return.
        Frames(1);
        Assert.Equal("Screen1", loaded);
    }

    [Fact]
    public void MenuWrapsUpToSalirWhichQuits()
    {
        Load("Menu");
        // From the first item, UpArrow wraps around to the last one.
        Frames(1, "UpArrow");
        Assert.Equal(Color.gray, ColorOf("Salir"));
        Frames(1, "Return");
        Assert.True(PlayerLoop.QuitCalled);
    }

    [Theory]
    [InlineData("Screen1", "Return", "Screen2")]
    [InlineData("Screen2", "Space", "1Player")]
    [InlineData("Win", "Return", "Scores")]
    [InlineData("Perder", "Space", "Scores")]
    [InlineData("Scores", "Return", "Menu")]
    [InlineData("Scores", "Space", "Menu")]
    public void ScreenGoesOn(string scene, string key, string next)
    {
        Load(scene);
        Frames(1, key);
        Frames(1);
        Assert.Equal(next, loaded);
    }

    [Fact]
    public void ArrowsWalkThePlayerWithFootsteps()
    {
        Load("1Player");
        Frames(2, "RightArrow");
        GameObject player = GameObject.Find("Player");
        // 0.06 after two held frames is 0.03 per frame on one axis.
        Assert.Equal(0.06f, player.transform.position.x, 0.0001f);
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("Horizontal"));
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("Speed"));
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.True(player.GetComponent<AudioSource>().time > 0);
        Frames(2, "RightArrow", "UpArrow");
        Vector3 before = player.transform.position;
        Frames(1, "RightArrow", "UpArrow");
        // 0.0036 is 0.06 squared: one frame with both arrows held moves the player 0.06 in length.
        Assert.Equal(0.0036f, (player.transform.position - before).sqrMagnitude, 0.0001f);
        Frames(1);
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromThePlayer()
    {
        Load("1Player");
        Frames(20, "RightArrow");
        Frames(300);
        Vector3 offset = Position("Main Camera") - Position("Player");
        Assert.Equal(0, offset.x, 0.01f);
        Assert.Equal(-10, offset.z, 0.01f);
    }

    [Fact]
    public void EnemyWalksToThePlayerFlippedWhileGoingLeft()
    {
        Load("1Player");
        Frames(20);
        SpriteRenderer sprite = GameObject.Find("Enemy").GetComponent<SpriteRenderer>();
        // Loading frame plus 20 frames at 0.04 per frame: -6 + 0.84 = -5.16.
        Assert.Equal(-5.16f, Position("Enemy").y, 0.001f);
        Assert.False(sprite.flipX);
        Frames(20, "LeftArrow");
        Assert.True(sprite.flipX);
        Frames(60, "RightArrow");
        Assert.False(sprite.flipX);
    }

    [Fact]
    public void DialogueTypesEachLineOnceNearTheNpc()
    {
        Load("1Player");
        Frames(1, "Fire1");
        // Far from the NPC, Fire1 opens nothing and the panel stays hidden.
        Assert.Null(GameObject.Find("DialoguePanel"));
        Frames(30, "LeftArrow");
        Assert.NotNull(GameObject.Find("NPCMark"));
        Frames(1, "Fire1");
        // Letters keep appearing while timeScale is 0; game time does not advance then, so only
        // realtime or next-frame waits come due.
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("NPCMark"));
        Assert.Equal("H", Text("DialoguePanel"));
        Frames(1);
        Assert.Equal("Ho", Text("DialoguePanel"));
        // A press in the middle of a line shows the whole line at once.
        Frames(1, "Fire1");
        Assert.Equal("Hola, tengo hambre.", Text("DialoguePanel"));
        Frames(1);
        Frames(1, "Fire1");
        Assert.Equal("T", Text("DialoguePanel"));
        Frames(30);
        Frames(1, "Fire1");
        Assert.Null(GameObject.Find("DialoguePanel"));
        Assert.Equal(1, Time.timeScale);
        Frames(1);
        // Pressing again right after the dialogue ends does not reopen it.
        Frames(1, "Fire1");
        Assert.Null(GameObject.Find("DialoguePanel"));
    }

    [Fact]
    public void EatingCountsEachFoodAndTheSixthWins()
    {
        Load("1Player");
        for (int i = 1; i <= 6; i++)
        {
            // Stops within 0.9 of Food i at 2i + 1, inside the reach of 1.0 given by the two radii
            // of 0.5.
            while (Position("Player").x < 2 * i + 0.1f)
            {
                Frames(1, "RightArrow");
            }
            Assert.NotNull(GameObject.Find("Food" + i + "Mark"));
            Frames(1, "Fire1");
            if (i == 1)
            {
                Frames(1);
                Frames(1, "Fire1");
                Assert.Equal("1", Text("Comida"));
                Frames(22);
                Assert.NotNull(GameObject.Find("Food1"));
                // Food1 is still found 22 frames after the eating press and gone after one more,
                // since destroys take effect at the end of the frame whose game time reaches the
                // delay.
                Frames(1);
                Assert.Null(GameObject.Find("Food1"));
            }
        }
        // After the sixth food, Win is built one frame later.
        Frames(1);
        Assert.Equal("Win", loaded);
    }

    [Fact]
    public void EnemyTouchesTakeHeartsThenLose()
    {
        Load("1Player");
        Frames(130);
        Assert.Equal(Color.red, ColorOf("Player"));
        Assert.NotNull(GameObject.Find("Heart3"));
        Frames(50);
        Assert.Null(GameObject.Find("Heart3"));
        Assert.NotNull(GameObject.Find("Heart2"));
        Frames(60, "RightArrow");
        Assert.Equal(Color.white, ColorOf("Player"));
        for (int touch = 0; touch < 2; touch++)
        {
            Frames(80);
            Frames(60, "RightArrow");
        }
        // After the third catch every heart is gone, yet the level stays loaded until 80 more
        // frames pass.
        Assert.Null(GameObject.Find("Heart1"));
        Assert.Equal("1Player", loaded);
        Frames(80);
        Assert.Equal("Perder", loaded);
    }

    [Fact]
    public void PauseStopsTimeThenResumesRestartsOrLeaves()
    {
        Load("1Player");
        Frames(1, "Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseButton"));
        Frames(1, "Return");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseButton"));
        Frames(1, "Escape");
        Frames(1, "Space");
        // 1Player is already the recorded name, so it is cleared to prove the level is rebuilt.
        loaded = null;
        Frames(1);
        Assert.Equal("1Player", loaded);
        Frames(1, "Escape");
        Frames(1);
        Frames(1, "Escape");
        Frames(1);
        // Escape while paused leaves to Menu, and the time scale is back to 1.
        Assert.Equal("Menu", loaded);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TimerCountsLevelTimeAndStopsWhilePaused()
    {
        Load("1Player");
        Frames(49);
        // The loading frame plus 49 frames is 50 × 0.02 = 1.0 s of game time.
        Assert.Equal(1.0, Seconds(Text("Timer")), 0.002);
        Frames(1, "Escape");
        // One more frame lets the pause take hold before the text is captured.
        Frames(1);
        string paused = Text("Timer");
        Frames(20);
        Assert.Equal(paused, Text("Timer"));
    }

    [Fact]
    public void EndScreenShowsTheTimerTime()
    {
        Load("1Player");
        Frames(30);
        string time = Text("Timer");
        Load("Win");
        // The end screen shows the same text the level timer showed last.
        Assert.Equal(time, Text("Win"));
    }
}
