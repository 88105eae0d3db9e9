using TMPro;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public TextMeshProUGUI timerText;
    public string timerPrefsName = "Timer"; // Nombre único para guardar/obtener el valor del temporizador

    float startTime;
    float elapsedTime;

    bool isPaused;

    bool isResetting;

    // Start is called before the first frame update
    void Start()
    {
        isPaused = false;
        isResetting = false;
        // startTime is still 0 here, so this takes the current fixedTime. The elapsed time then
        // counts from this moment.
        startTime = Time.fixedTime - startTime;
        // ResetTimer stores 0 under timerPrefsName, so the read below returns 0.
        ResetTimer();

        // Obtener el último valor del temporizador guardado
        if (PlayerPrefs.HasKey(timerPrefsName))
        {
            elapsedTime = PlayerPrefs.GetFloat(timerPrefsName);
        }
        else
        {
            elapsedTime = 0f;
        }

        UpdateTimerText();
    }

    // Update is called once per frame
    void Update()
    {
        // Verificar si se presiona la tecla Escape para pausar el juego
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPaused = true;
        }

        if (!isPaused)
        {
            // While not paused, the display follows fixedTime minus startTime, which moves in
            // fixed-step increments.
            elapsedTime = Time.fixedTime - startTime;
            UpdateTimerText();
        }

        if (Input.GetKeyDown(KeyCode.Space) && isPaused)
        {
            isPaused = false;
            ResetTimer();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
            isPaused = false;
        }

    }

    void ResetTimer()
    {
        elapsedTime = 0f;
        UpdateTimerText();
        PlayerPrefs.SetFloat(timerPrefsName, elapsedTime); // Guardar el nuevo valor en PlayerPrefs
        PlayerPrefs.Save(); // Guardar los cambios en PlayerPrefs
    }

    void UpdateTimerText()
    {

        // Uses the same mm:ss:fff format as TiempoMuerte, so both show identical text.
        int minutes = (int)(elapsedTime / 60f);
        int seconds = (int)(elapsedTime % 60f);
        int milliseconds = (int)((elapsedTime * 1000f) % 1000);

        string timerString = string.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, milliseconds);
        timerText.text = timerString;

        // Every update writes and saves PlayerPrefs. The last value shown is therefore what
        // TiempoMuerte reads in the next scene.
        PlayerPrefs.SetFloat(timerPrefsName, elapsedTime); // Guardar el valor en PlayerPrefs
        PlayerPrefs.Save(); // Guardar los cambios en PlayerPrefs
    }

}
