// Stand-in for the engine's standard-asset first-person move controller, not the controller
// itself: the scripts only switch it on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }
