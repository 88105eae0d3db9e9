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
        // Set by the BuildScene callback whenever PlayerLoop builds a scene, then printed and
        // cleared after that frame, so each load prints one scene line; LoadScene only queues
        // Menu, which is built during the frame of the first input line.
        string loaded = null;
        PlayerLoop.BuildScene = scene => Scenes.Build(loaded = scene);
        SceneManager.LoadScene("Menu");

        // Last printed look of each object: a line is printed only when the look changes, and
        // clearing this on a scene load makes every object of the new scene print once.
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
            // Objects no longer in PlayerLoop.Objects were destroyed; the keys are copied with
            // ToList because the Except query reads looks while the loop removes from it.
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
                    Console.WriteLine($"{n} {g.name} {looks[g] = look}");
                }
            }
            if (Time.timeScale != timeScale)
            {
                // Invariant keeps a dot in the number whatever the culture, e.g. pausing prints
                // "12 time scale 0".
                Console.WriteLine(FormattableString.Invariant($"{n} time scale {timeScale = Time.timeScale}"));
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
        TMP_Text text = g.GetComponent<TMP_Text>();
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        return g.transform.position + (text != null ? $" \"{text.text}\"" : "")
            + (sprite != null ? " " + sprite.color + (sprite.flipX ? " flipped" : "") : "")
            + (g.GetComponent<AudioSource>()?.isPlaying == true ? " sound" : "");
    }
}
