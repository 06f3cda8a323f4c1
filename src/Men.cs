using UnityEngine;

public class Men : MonoBehaviour
{

    GamePlay obj;

    public GameObject target;

    void Start()
    {

        obj = FindObjectOfType(typeof(GamePlay)) as GamePlay;


    }
    void Update()
    {
        if (obj.c == 1 || obj.c == 3)
        {
            target = GameObject.FindWithTag("Enemy");
            transform.LookAt(target.transform);
        }
        if (obj.c == 2 || obj.c == 4)
        {
            target = GameObject.FindWithTag("Player");
            transform.LookAt(target.transform);
        }
    }
}
