using UnityEngine;

// The type of GamePlayScript's timer field; nothing calls a member of it.
public class Timer : MonoBehaviour 
{
}
