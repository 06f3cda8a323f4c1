/*
 * Each frame, turns this object to face the first object tagged Enemy when the GamePlay value c is
 * 1 or 3, or the first tagged Player when c is 2 or 4.
 */
using UnityEngine;

public class Men : MonoBehaviour
{

    GamePlay gamePlay;

    public GameObject target;

    void Start()
    {

        gamePlay = FindObjectOfType(typeof(GamePlay)) as GamePlay;


    }
    void Update()
    {
        if (gamePlay.c == 1 || gamePlay.c == 3)
        {
            target = GameObject.FindWithTag("Enemy");
            transform.LookAt(target.transform);
        }
        if (gamePlay.c == 2 || gamePlay.c == 4)
        {
            target = GameObject.FindWithTag("Player");
            transform.LookAt(target.transform);
        }
    }
}
