/*
 * Particle effect component that destroys its own game object half a second after its particle
 * system stops.
 */
using UnityEngine;
using System.Collections;

namespace AnimationSystem
{
    public class Effect : MonoBehaviour
    {
        public EffectType EffectType;

        private const string PLAY_ABB = "play";

        private IEnumerator Start()
        {
            yield return new WaitForSeconds(1);
        }

        private void Update()
        {
            // particleSystem is Unity's legacy shortcut to the attached ParticleSystem; the check
            // runs every frame until the object is gone.
            if (particleSystem != null && particleSystem.IsAlive() == false)
                Destroy(gameObject, 0.5f);
        }
    }
}
