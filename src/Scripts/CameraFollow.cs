/*
 * Makes the camera trail a target, keeping the offset between them taken at Start and easing
 * toward it each frame.
 */
using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;

        public float lerpSpeed = 1;

        private Vector3 offset;
        private Vector3 targetPos;

        private void Start()
        {
            if (target == null) return;

            offset = transform.position - target.position;
        }

        private void Update()
        {
            if (target == null) return;

            targetPos = target.position + offset;
            // Each frame covers lerpSpeed * deltaTime of the remaining gap, about 1/60 at speed 1
            // and 60 fps.
            transform.position = Vector3.Lerp(transform.position, targetPos, lerpSpeed * Time.deltaTime);
        }
    }

}
