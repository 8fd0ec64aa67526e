// Stand-in for the CN Controls joystick: only the flag that the level scripts set.
using UnityEngine;

namespace CnControls
{
    public class SimpleJoystick : MonoBehaviour
    {
        /// <summary>Whether the joystick takes input.</summary>
        public bool isActive;
    }
}
