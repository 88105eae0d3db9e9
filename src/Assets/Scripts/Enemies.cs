using UnityEngine;
using UnityEngine.AI;

public class Enemies : MonoBehaviour
{
    [SerializeField] private Transform objetivo;
    private NavMeshAgent navMeshAgent;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        //Recuperar el componentes
        navMeshAgent = GetComponent<NavMeshAgent>();
        // The agent must not rotate or tilt the 2D sprite. Facing is shown with flipX instead.
        navMeshAgent.updateRotation = false;
        navMeshAgent.updateUpAxis = false;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        //Colocar el destino
        navMeshAgent.SetDestination(objetivo.position);

        //Establecer la orientación del personaje
        //Si el personaje se mueve a la izquierda asignamos la propiedad FlipX = true
        //Si el personaje se mueve a la derecha asignamos la propiedad FlipX = false
        float velocidadEnX = navMeshAgent.velocity.x;
        // When the x speed is exactly 0, the previous flip is kept.
        if (velocidadEnX > 0)
        {
            spriteRenderer.flipX = false;
        }else if (velocidadEnX < 0)
        {
            spriteRenderer.flipX=true;
        }
    }
}
