using UnityEngine;
using UnityEngine.SceneManagement;

public class Pausa : MonoBehaviour
{
    public GameObject botonPausa; 
    private bool estaPausado;

    void Start()
    {
        botonPausa.SetActive(false); // Asegurarse de que el botón de pausa está desactivado al principio
    }

    void Update()
    {
        // Pausar el juego o volver al menú con la tecla "Escape"
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The first Escape pauses. A second Escape while paused leaves for the menu.
            if (!estaPausado)
                PausarJuego();
            else
                VolverAlMenu();
        }

        // While paused, Enter resumes the game and Space restarts the "1Player" scene.
        if (Input.GetKeyDown(KeyCode.Return) && estaPausado)
            ReanuarJuego();

        if (Input.GetKeyDown(KeyCode.Space) && estaPausado)
            ReiniciarEscena();
    }

    public void ReanuarJuego()
    {
        Time.timeScale = 1f; // Restablecer la velocidad del tiempo para reanudar el juego
        estaPausado = false;
        botonPausa.SetActive(false); // Ocultar el botón de pausa
    }

    public void PausarJuego()
    {
        Time.timeScale = 0f; // Pausar el juego congelando la velocidad del tiempo
        estaPausado = true;
        botonPausa.SetActive(true); // Mostrar el botón de pausa
    }

    public void VolverAlMenu()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before loading.
        Time.timeScale = 1f; // Restablecer la velocidad del tiempo antes de cambiar de escena
        SceneManager.LoadScene("Menu");
    }
 
    public void ReiniciarEscena()
    {
        Time.timeScale = 1f; // Restablecer la velocidad del tiempo
        SceneManager.LoadScene("1Player");
    }
}
