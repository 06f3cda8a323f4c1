// Stand-in for the car controller package's follow camera, which can't be had here: it holds the
// distance and height that Choosecar sets.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public float distance;
    public float height;
}
