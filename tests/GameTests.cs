using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Cada prueba carga su escena de example/ y juega cuadros con el bucle del sustituto
public class GameTests
{
    static string loaded;

    static void Load(string scene)
    {
        PlayerLoop.BuildScene = name =>
        {
            Scenes.Build(name);
            loaded = name;
        };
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

    static GameObject Get(string name)
    {
        return PlayerLoop.Objects.FirstOrDefault(g => g.name == name);
    }

    static Color ColorOf(string name)
    {
        return Get(name).GetComponent<SpriteRenderer>().color;
    }

    [Fact]
    public void MenuMovesHighlightAndLoadsScreen1()
    {
        Load("Menu");
        Assert.Equal(Color.gray, ColorOf("Jugar"));
        Frames(1, "DownArrow");
        Assert.Equal(Color.gray, ColorOf("Salir"));
        Assert.Equal(Color.white, ColorOf("Jugar"));
        Assert.True(Get("Menu").GetComponent<AudioSource>().isPlaying);
        Frames(1);
        Frames(1, "UpArrow");
        Frames(1, "Return");
        Frames(1);
        Assert.Equal("Screen1", loaded);
    }
}
