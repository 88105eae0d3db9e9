/*
 * Makes a collectible that the Player1-tagged object picks up with Fire1 while inside its trigger,
 * adding one to a shared counter text. The triggers only toggle the range flag and the mark.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Food : MonoBehaviour
{
    [SerializeField] private GameObject dialogueMark;
    [SerializeField] private GameObject food;

    [SerializeField] private TextMeshProUGUI textMesh;

    bool isPlayerInRange = false;

    // Update is called once per frame
    void Update()
    {
        if (isPlayerInRange && Input.GetButtonDown("Fire1"))
        {
            // The object lingers 0.5 s, so the flag is cleared to stop a second press counting it
            // again.
            Destroy(gameObject, 0.5f);
            isPlayerInRange = false;

            // The counter runs "0" to "6"; collecting while it reads "5" makes the sixth pickup
            // and loads Win. Any other text is left unchanged.
            switch(textMesh.text)
            {
                case "0":
                    textMesh.text = "1";
                    break;
                case "1":
                    textMesh.text = "2";
                    break;
                case "2":
                    textMesh.text = "3";
                    break;
                case "3":
                    textMesh.text = "4";
                    break;
                case "4":
                    textMesh.text = "5";
                    break;
                case "5":
                    textMesh.text = "6";
                    SceneManager.LoadScene("Win");
                    break;
            }
        }
    }    
    
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player1"))
        {
            isPlayerInRange = true;
            dialogueMark.SetActive(true);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player1"))
        {
            isPlayerInRange = false;
            dialogueMark.SetActive(false);
        }
    }

}
