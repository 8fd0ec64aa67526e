using UnityEngine;

namespace Map
{
    /// <summary>
    /// The player's indicator on the map: it follows the officer or the patrol car.
    /// </summary>
    public class MapBusIndicator : MonoBehaviour
    {
        public static MapBusIndicator instance;

        public Transform target { get; private set; }

        void Awake()
        {
            instance = this;
            FindObjectOfType<playerManager>().DelegateMapPlayer += AssignTarget;
        }

        public void AssignTarget(Transform newTarget)
        {
            target = newTarget;
        }

        void LateUpdate()
        {
            if (target)
            {
                transform.position = target.position;
            }
        }
    }
}
