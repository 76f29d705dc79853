// Plain stand-in of Cinemachine's virtual camera: it holds its lens and follow target and films nothing.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens;
        public Transform Follow;
    }
}
