using TMPro;
using UnityEngine;

public class TiempoMuerte : MonoBehaviour
{
    public TextMeshProUGUI tiempoText;
    /// <summary>
    /// Must match Timer.timerPrefsName to read the value that Timer saved.
    /// </summary>
    public string timerPrefsName = "Timer"; // Nombre único para guardar/obtener el valor del temporizador
    void Start()
    {
        // Intentar obtener el tiempo guardado del temporizador de PlayerPrefs
        if (PlayerPrefs.HasKey(timerPrefsName))
        {
            float tiempoGuardado = PlayerPrefs.GetFloat(timerPrefsName);
            MostrarTiempo(tiempoGuardado);
        }
        else
        {
            MostrarTiempo(0f);
        }
    }

    private void MostrarTiempo(float tiempo)
    {
        // Example: 125.5 s gives 2 minutes, 5 seconds and 500 ms, shown as "02:05:500".
        int minutos = (int)(tiempo / 60f);
        int segundos = (int)(tiempo % 60f);
        int milisegundos = (int)((tiempo * 1000f) % 1000);

        string tiempoString = string.Format("{0:00}:{1:00}:{2:000}", minutos, segundos, milisegundos);
        tiempoText.text = tiempoString;
    }

    }
