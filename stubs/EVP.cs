// Stand-in for the EVP vehicle-physics asset: the two inputs that LapManager sets. No physics.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float handbrakeInput;
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public float forwardInput;
    }
}
