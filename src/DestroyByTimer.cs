using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Destroys its object once timer seconds have passed.
    /// </summary>
    public class DestroyByTimer : MonoBehaviour
    {
        public float timer;

        private void Update()
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
