/*
 * Pressing Return or Space on any frame loads the scene Menu; Start does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscenaScores : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
