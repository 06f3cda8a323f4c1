using UnityEngine;

public class Buttoncode : MonoBehaviour
{
    // The briefing canvas that GamePlay shows once the level's intro is over.
    public Canvas starting;
}
