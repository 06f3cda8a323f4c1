/*
 * Awake deactivates every car in choosecars, activates the one at inappurchase.count and sets the
 * camera framing for it.
 */
using UnityEngine;

public class Choosecar : MonoBehaviour
{
	public GameObject[ ] choosecars;
	private RCCCarCamera camera;
	void Awake()
	{
		camera = FindObjectOfType(typeof(RCCCarCamera)) as RCCCarCamera;
		for (int i = 0; i < choosecars.Length; i++) {
			choosecars [i].SetActive (false);
		}
		choosecars [inappurchase.count].SetActive (true);
		// Indices 0 and 1 get the closer view. Index 2 gets a farther, higher view. Other indices
		// keep the camera's existing values.
		if (inappurchase.count < 2) {
			camera.distance = 12.79f;
			camera.height = 5f;
		} else if (inappurchase.count == 2) {
			camera.distance = 15f;
			camera.height = 8.4f;
		}
    }

    void Update()
    {
		
	}
}
