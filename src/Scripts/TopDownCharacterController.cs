/*
 * Moves a top-down player by reading raw axes in Update and applying them to the Rigidbody2D in
 * FixedUpdate, while driving animator parameters and a footstep sound.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class TopDownCharacterController : MonoBehaviour
    {     
        [SerializeField] private float speed = 3f;
        [SerializeField] private AudioSource audioSource;

        private Rigidbody2D Player;
        private Vector2 moveInput;


        private Animator playerAnimator;

        void Start()
        {
            Player = GetComponent<Rigidbody2D>();
            playerAnimator = GetComponent<Animator>();
        }

        void Update()
        {
            if (!audioSource.isPlaying)
                audioSource.Play();

            float horizontalInput = Input.GetAxisRaw("Horizontal");
            float verticalInput = Input.GetAxisRaw("Vertical");

            // Normalizing keeps diagonal speed equal to straight speed: (1,1) becomes about
            // (0.707,0.707).
            moveInput = new Vector2(horizontalInput, verticalInput).normalized;

            if (horizontalInput == 0 && verticalInput == 0)
            {
                // With no input, the sound is stopped after the check above may have started it.
                audioSource.Stop();
            }

            // Establecer los valores en el parámetro del blend tree
            playerAnimator.SetFloat("Horizontal", horizontalInput);
            playerAnimator.SetFloat("Vertical", verticalInput);

            // Establecer el parámetro de velocidad en función del movimiento del jugador
            playerAnimator.SetFloat("Speed", moveInput.sqrMagnitude);
        }

        private void FixedUpdate()
        {
            // At speed 3 and a 0.02 s fixed step, the body moves 0.06 units per step.
            Player.MovePosition(Player.position + moveInput * speed * Time.fixedDeltaTime);
        }
    }
}
