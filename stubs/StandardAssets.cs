// A plain stand-in for Standard Assets' camera scripts, which can't be had here: components with no
// members of their own, since Game_Manager only turns them on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
}

public class SmoothLookAt : MonoBehaviour
{
}
