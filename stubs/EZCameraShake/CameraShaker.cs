// Stand-in for EZCameraShake's CameraShaker: the camera's shaker, reachable as Instance, with its running shakes.
// Nothing in the project starts a shake, so none is ever added or moves the camera here.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;
        public List<object> cameraShakeInstances = new List<object>();

        private void Awake()
        {
            Instance = this;
        }
    }
}
