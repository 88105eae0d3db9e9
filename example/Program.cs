// El arranque: empieza en Menu y juega un cuadro por línea de la entrada, con los nombres pulsados en él.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        string loaded = null;
        PlayerLoop.BuildScene = scene =>
        {
            Scenes.Build(scene);
            loaded = scene;
        };
        SceneManager.LoadScene("Menu");

        var looks = new Dictionary<GameObject, string>();
        float timeScale = Time.timeScale;
        string line;
        for (int n = 1; (line = Console.ReadLine()) != null; n++)
        {
            PlayerLoop.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            if (loaded != null)
            {
                Console.WriteLine($"{n} scene {loaded}");
                loaded = null;
                looks.Clear();
            }
            foreach (GameObject g in looks.Keys.Except(PlayerLoop.Objects).ToList())
            {
                Console.WriteLine($"{n} {g.name} destroyed");
                looks.Remove(g);
            }
            foreach (GameObject g in PlayerLoop.Objects)
            {
                string look = Look(g);
                if (!looks.TryGetValue(g, out string before) || before != look)
                {
                    Console.WriteLine($"{n} {g.name} {look}");
                }
                looks[g] = look;
            }
            if (Time.timeScale != timeScale)
            {
                timeScale = Time.timeScale;
                Console.WriteLine(FormattableString.Invariant($"{n} time scale {timeScale}"));
            }
            if (PlayerLoop.QuitCalled)
            {
                Console.WriteLine($"{n} quit");
                return;
            }
        }
    }

    // Lo que muestra un objeto: su posición, su texto, su color, si está volteado y si suena
    static string Look(GameObject g)
    {
        if (!g.activeSelf)
        {
            return "hidden";
        }
        string look = g.transform.position.ToString();
        TMP_Text text = g.GetComponent<TMP_Text>();
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        AudioSource audio = g.GetComponent<AudioSource>();
        if (text != null)
        {
            look += $" \"{text.text}\"";
        }
        if (sprite != null)
        {
            look += " " + sprite.color + (sprite.flipX ? " flipped" : "");
        }
        if (audio != null && audio.isPlaying)
        {
            look += " sound";
        }
        return look;
    }
}
