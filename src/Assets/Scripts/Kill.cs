/*
 * Takes one heart away for each contact with an Enemy-tagged object and loads Perder once hearts
 * run out. The trigger enter raises a flag and tints menuItem red, while Update consumes the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Kill : MonoBehaviour
{
    public GameObject[] hearts;

    private int life = 2;

    private bool isCollision;

    [SerializeField] private GameObject menuItem;

    void Start()
    {
        isCollision = false;
        ChangeColor(Color.white);
    }

    void Update()
    {
        if (isCollision)
        {
            // With life starting at 2, contacts destroy hearts[2], [1], [0]; each exit lowers
            // life, so the fourth contact loads Perder. hearts needs at least three entries.
            if (life >= 0)
            {
                StartCoroutine(DestroyHeartWithDelay(hearts[life], 1)); 
                isCollision = false;
            }
            
            else
                SceneManager.LoadScene("Perder");
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            isCollision = true;

            ChangeColor(Color.red);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            isCollision = false;
            life -= 1;
            ChangeColor(Color.white);

        }
    }

    void ChangeColor(Color color)
    {
        menuItem.GetComponent<SpriteRenderer>().color = color;
    }

    IEnumerator DestroyHeartWithDelay(GameObject heart, float delay)
    {
        yield return new WaitForSeconds(delay);

        Destroy(heart.gameObject);
    }
}
