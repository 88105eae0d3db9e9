/*
 * Runs a vertical menu in which arrow keys move a gray highlight over the items, and Return or
 * Space activates the highlighted item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    [SerializeField] private List<GameObject> menuItems;
    [SerializeField] private AudioSource audioSource;

    private int index;

    void Start()
    {
        ChangeColor(Color.gray);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            ChangeColor(Color.white);
            // Selection wraps: with three items, Down at index 2 goes to 0, and Up at 0 goes to 2.
            index = ((index == menuItems.Count - 1) ? 0 : index + 1);

            ChangeColor(Color.gray);

            audioSource.Play();
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ChangeColor(Color.white);
            index = ((index == 0) ? menuItems.Count - 1 : index - 1);

            ChangeColor(Color.gray);

            audioSource.Play();
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            // Index 0 loads Screen1, index 1 quits, and any other index does nothing.
            switch (index)
            {
                case 0:
                    SceneManager.LoadScene("Screen1");
                    break;

                case 1:
                    Application.Quit();
                    break;
                default:
                    break;
            }
        }
    }

    void ChangeColor(Color color)
    {
        menuItems[index].GetComponent<SpriteRenderer>().color = color;
    }

}
