/*
 * Pressing Return or Space on any frame loads the scene 1Player; Start does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Escena2 : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("1Player");
        }
    }
}
