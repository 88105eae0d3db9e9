using System.Collections;
using UnityEngine;

public class Dialogue : MonoBehaviour
{
    //Creamos un obj para la seleccion del icono
    [SerializeField] private GameObject dialogueMark;

    [SerializeField] private GameObject dialoguePanel;

    [SerializeField] private TMPro. TMP_Text dialogueText;

    [SerializeField, TextArea(4, 6)] private string[] dialogueLines;

    bool isPlayerInRange, didDialogueStart;
   
    int idx = 0;
    int dialogueDone = 0; 

    float typingTime = 0.01f;

    void Update()
    {
        if (isPlayerInRange && Input.GetButtonDown("Fire1") && dialogueDone == 0)
        {
            
            if (!didDialogueStart)
            {
                             
                StartDialogue();
            }

            else if (dialogueText.text == dialogueLines[idx])
            {
               
                NextDialogueLine();
            }

            else
            {
                // Stopping the typing coroutine first keeps it from appending characters after the
                // full line is set.
                StopAllCoroutines();
                dialogueText.text = dialogueLines[idx];
            }
        }
    }
    void NextDialogueLine()
    {
        idx++;

        if (idx < dialogueLines.Length)
        {
            StartCoroutine(ShowLine());
        }
        else
        {
            didDialogueStart = true;
            dialoguePanel.SetActive(false);
            dialogueMark.SetActive(true);
            Time.timeScale = 1.0f;
            dialogueDone = 1; 
        }
    }
    void StartDialogue()
    {
        didDialogueStart = true;
        dialoguePanel.SetActive(true);
        dialogueMark.SetActive(false);
        idx = 0;

        // Gameplay freezes while the dialogue is open; NextDialogueLine restores 1.0 after the
        // last line.
        Time.timeScale = 0.0f;
        StartCoroutine(ShowLine());
    }

    IEnumerator ShowLine()
    {
        dialogueText.text = string.Empty;

        foreach(char ch in dialogueLines[idx])
        {
            dialogueText.text += ch;
            // Realtime wait is needed because timeScale is 0 here; at 0.01 s this is at most one
            // character per frame.
            yield return new WaitForSecondsRealtime(typingTime);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player1"))
        {
            isPlayerInRange = true;

            if (dialogueDone != 1)
            {
                dialogueMark.SetActive(true);
            }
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
