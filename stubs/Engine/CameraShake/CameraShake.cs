// Stand-in for Thinksquirrel's CameraShake: nothing is drawn, so a shake changes nothing.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public static void Shake()
        {
        }
    }
}
