// La parte del anfitrión: construye cada escena con los scripts reales, como Unity desde sus archivos de escena.
using System.Collections.Generic;
using System.Reflection;
using Cainos.PixelArtTopDown_Basic;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu":
                GameObject jugar = Make("Jugar", 0, 1);
                jugar.AddComponent<SpriteRenderer>();
                GameObject salir = Make("Salir", 0, -1);
                salir.AddComponent<SpriteRenderer>();
                GameObject menu = Make("Menu", 0, 0);
                Set(menu.AddComponent<Menu>(), "menuItems", new List<GameObject> { jugar, salir });
                Set(menu.GetComponent<Menu>(), "audioSource", menu.AddComponent<AudioSource>());
                break;
            case "Screen1":
                Make(scene, 0, 0).AddComponent<Escena1>();
                break;
            case "Screen2":
                Make(scene, 0, 0).AddComponent<Escena2>();
                break;
            case "Scores":
                Make(scene, 0, 0).AddComponent<EscenaScores>();
                break;
            case "Win":
            case "Perder":
                GameObject final = Make(scene, 0, 0);
                final.AddComponent<TiempoMuerte>().tiempoText = final.AddComponent<TextMeshProUGUI>();
                final.AddComponent<Escena3>();
                break;
            case "1Player":
                BuildLevel();
                break;
        }
    }

    static void BuildLevel()
    {
        GameObject player = Make("Player", 0, 0);
        player.tag = "Player1";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>();
        Set(player.AddComponent<TopDownCharacterController>(), "audioSource", player.AddComponent<AudioSource>());
        Kill kill = player.AddComponent<Kill>();
        kill.hearts = new[] { Make("Heart1", -8, 4), Make("Heart2", -7, 4), Make("Heart3", -6, 4) };
        Set(kill, "menuItem", player);

        GameObject mainCamera = Make("Main Camera", 0, 0);
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<CameraFollow>().target = player.transform;

        GameObject enemy = Make("Enemy", 0, -6);
        enemy.tag = "Enemy";
        enemy.AddComponent<NavMeshAgent>().speed = 2;
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<CircleCollider2D>();
        Set(enemy.AddComponent<Enemies>(), "objetivo", player.transform);

        GameObject npc = Make("NPC", -3, 0);
        npc.AddComponent<CircleCollider2D>().radius = 1;
        GameObject panel = Make("DialoguePanel", 0, -3);
        Dialogue dialogue = npc.AddComponent<Dialogue>();
        Set(dialogue, "dialogueMark", Hidden(Make("NPCMark", -3, 1)));
        Set(dialogue, "dialoguePanel", Hidden(panel));
        Set(dialogue, "dialogueText", panel.AddComponent<TextMeshProUGUI>());
        Set(dialogue, "dialogueLines", new[] { "Hola, tengo hambre.", "Trae seis comidas." });

        TextMeshProUGUI comida = Make("Comida", 8, 4).AddComponent<TextMeshProUGUI>();
        comida.text = "0";
        for (int i = 1; i <= 6; i++)
        {
            GameObject food = Make("Food" + i, 1 + 2 * i, 0);
            food.AddComponent<CircleCollider2D>();
            Food script = food.AddComponent<Food>();
            Set(script, "dialogueMark", Hidden(Make("Food" + i + "Mark", 1 + 2 * i, 1)));
            Set(script, "food", food);
            Set(script, "textMesh", comida);
        }

        Make("Pausa", 0, 0).AddComponent<Pausa>().botonPausa = Make("PauseButton", 0, 0);
        GameObject timer = Make("Timer", 0, 4);
        timer.AddComponent<Timer>().timerText = timer.AddComponent<TextMeshProUGUI>();
    }

    static GameObject Make(string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // Como el inspector: rellena un campo serializado, privado o público
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
    }
}
