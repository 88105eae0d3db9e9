// La parte del anfitrión: construye cada escena con los scripts reales, como Unity desde sus archivos de escena.
using System.Collections.Generic;
using System.Reflection;
using Cainos.PixelArtTopDown_Basic;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Builds the named scene from new GameObjects and the game's scripts, filling their serialized
/// fields through Set. Each GameObject constructor adds itself to PlayerLoop.Objects, so Build must
/// run inside the frame that cleared the old scene. A name with no case builds nothing and leaves
/// the scene empty.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu":
                GameObject jugar = Make("Jugar");
                GameObject salir = Make("Salir");
                jugar.AddComponent<SpriteRenderer>();
                salir.AddComponent<SpriteRenderer>();
                Menu menu = Make("Menu").AddComponent<Menu>();
                // Jugar comes first, the item the tests find gray on load.
                Set(menu, "menuItems", new List<GameObject> { jugar, salir });
                Set(menu, "audioSource", menu.gameObject.AddComponent<AudioSource>());
                break;
            case "Screen1":
                Make(scene).AddComponent<Escena1>();
                break;
            case "Screen2":
                Make(scene).AddComponent<Escena2>();
                break;
            case "Scores":
                Make(scene).AddComponent<EscenaScores>();
                break;
            case "Win":
            case "Perder":
                GameObject final = Make(scene);
                // The end screen's time text sits on the object named after the scene, which is
                // what the tests read as Text("Win").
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
        GameObject player = Make("Player");
        player.tag = "Player1";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>();
        Set(player.AddComponent<TopDownCharacterController>(), "audioSource", player.AddComponent<AudioSource>());
        Kill kill = player.AddComponent<Kill>();
        kill.hearts = new[] { Make("Heart1"), Make("Heart2"), Make("Heart3") };
        Set(kill, "menuItem", player);

        GameObject mainCamera = Make("Main Camera");
        // The camera starts 10 units back on z at the player's x and y, the offset the camera test
        // expects to keep.
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<CameraFollow>().target = player.transform;

        GameObject enemy = Make("Enemy", 0, -6);
        enemy.tag = "Enemy";
        // Speed 2 at 0.02 s a frame moves 0.04 per frame: from y -6, the loading frame and 20 more
        // give -6 + 21 × 0.04 = -5.16.
        enemy.AddComponent<NavMeshAgent>().speed = 2;
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<CircleCollider2D>();
        Set(enemy.AddComponent<Enemies>(), "objetivo", player.transform);

        GameObject npc = Make("NPC", -3, 0);
        // With the player's default radius of 0.5, the NPC's trigger fires once their centers are
        // closer than 1.5.
        npc.AddComponent<CircleCollider2D>().radius = 1;
        // Starts inactive, so GameObject.Find cannot see the panel or the marks until a script
        // shows them.
        GameObject panel = Hidden("DialoguePanel");
        Dialogue dialogue = npc.AddComponent<Dialogue>();
        Set(dialogue, "dialogueMark", Hidden("NPCMark"));
        Set(dialogue, "dialoguePanel", panel);
        Set(dialogue, "dialogueText", panel.AddComponent<TextMeshProUGUI>());
        Set(dialogue, "dialogueLines", new[] { "Hola, tengo hambre.", "Trae seis comidas." });

        TextMeshProUGUI comida = Make("Comida").AddComponent<TextMeshProUGUI>();
        comida.text = "0";
        for (int i = 1; i <= 6; i++)
        {
            // Food i stands at x = 1 + 2i, so Food1 is at 3 and Food6 at 13; all six share the one
            // Comida counter.
            Food food = Make("Food" + i, 1 + 2 * i, 0).AddComponent<Food>();
            food.gameObject.AddComponent<CircleCollider2D>();
            Set(food, "dialogueMark", Hidden("Food" + i + "Mark"));
            Set(food, "textMesh", comida);
        }

        Make("Pausa").AddComponent<Pausa>().botonPausa = Make("PauseButton");
        GameObject timer = Make("Timer");
        timer.AddComponent<Timer>().timerText = timer.AddComponent<TextMeshProUGUI>();
    }

    static GameObject Make(string name, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Hidden(string name)
    {
        GameObject g = Make(name);
        g.SetActive(false);
        return g;
    }

    // Como el inspector: rellena un campo serializado, privado o público
    static void Set(object script, string field, object value)
    {
        // GetField returns null for a missing name, so a misspelled field throws here; private
        // fields declared in a base class are not found either.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
    }
}
