// Stand-in for Unity, not Unity: the parts of its SceneManagement, AI and TextMeshPro modules that src/ calls.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // La escena se carga al empezar el cuadro siguiente
        public static void LoadScene(string sceneName) => PlayerLoop.pendingScene = sceneName;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updateRotation = true, updateUpAxis = true;
        public Vector3 velocity;

        bool hasDestination;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasDestination = true;
        }

        // Camina en línea recta hacia el destino
        internal void Move()
        {
            if (hasDestination)
            {
                Vector3 way = destination - transform.position;
                float step = speed * Time.deltaTime;
                // Velocity jumps to full speed at once, while Unity's agent accelerates.
                velocity = way.normalized * speed;
                transform.position = way.sqrMagnitude > step * step ? transform.position + velocity * Time.deltaTime : destination;
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
