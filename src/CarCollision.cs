/*
 * Handles the car's collisions with objects tagged "Carparking" and "Endparking" by driving state
 * on the shared GamePlay instance. Each hit freezes the car at index inappurchase.count, hides the
 * car camera and starts timed coroutines. A pickup hit starts PickUp, which after 2.5 seconds
 * shows the car-carried animal object, restores the driving canvas and releases the car. A
 * drop-off hit decrements gamePlay.count and starts FinishDelivery, which either releases the car
 * or, once gamePlay.q reaches zero, starts gamePlay.success.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarCollision : MonoBehaviour
{
    GamePlay gamePlay;
    public GameObject[] caranim;
    void Start()
    {
        // Every collision handler and coroutine reads this reference, so a scene without a
        // GamePlay makes the first tagged hit throw.
        gamePlay = FindObjectOfType(typeof(GamePlay)) as GamePlay;
    }

 
    void Update()
    {
    }

    void OnCollisionEnter(Collision col)
    {
		if (col.gameObject.tag == "Carparking") {
			gamePlay.q--;
			// Setting all six freeze flags stops every movement and rotation until a coroutine
			// resets the constraints to None.
			gamePlay.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX 
			| RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			gamePlay.p++;
			gamePlay.carcam.SetActive (false);
			// Because p is incremented just above, the first pickup takes the p == 1 branch and
			// the second takes p == 2. For any other value both branches are skipped, but the
			// canvas is still hidden and PickUp still runs.
			if (gamePlay.p == 1) {
				// GameObject.Find returns a single active object, so at most one clone is
				// destroyed per hit.
				Destroy (GameObject.Find ("Item[Button](Clone)"));
				gamePlay.startparking [0].SetActive (false);
				gamePlay.animcam [gamePlay.p1cam].SetActive (true);
				gamePlay.animals [gamePlay.p1].SetActive (true);
				gamePlay.man [0].SetActive (true);
				gamePlay.c += 1;
			}
			if (gamePlay.p == 2) {
				Destroy (GameObject.Find ("Item[Button](Clone)"));
				gamePlay.startparking [1].SetActive (false);
				gamePlay.animcam [gamePlay.p2cam].SetActive (true);
				gamePlay.animals [gamePlay.p2].SetActive (true);
				gamePlay.man [1].SetActive (true);
				gamePlay.c += 1;
			}
			gamePlay.rcccanvas.enabled = false;
			StartCoroutine (PickUp());
		}
    
		if (col.gameObject.tag == "Endparking") {
			gamePlay.q--;
			gamePlay.count--; 
			gamePlay.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX 
			| RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			gamePlay.carcam.SetActive (false);
			// The same p value set by the pickups chooses which drop-off point, carried animal and
			// cage objects are switched.
			if (gamePlay.p == 1) {
				Destroy (GameObject.Find ("Item[Button](Clone)"));
				gamePlay.Endparking [0].SetActive (false);
				caranim [gamePlay.p1].SetActive (false);
				gamePlay.cagecam [gamePlay.p1].SetActive (true);
				gamePlay.cageanimals [gamePlay.p1].SetActive (true);
			}
			if (gamePlay.p == 2) {
				Destroy (GameObject.Find ("Item[Button](Clone)"));
				gamePlay.Endparking [1].SetActive (false);
				caranim [gamePlay.p2].SetActive (false);
				gamePlay.cagecam [gamePlay.p2].SetActive (true);
				gamePlay.cageanimals [gamePlay.p2].SetActive (true);
			}
			// Count reaches zero only on the final delivery; the end canvas then shows while
			// FinishDelivery also runs.
			if (gamePlay.count == 0) {
				StartCoroutine (ShowEndCanvas ());
			} 

			// The label shows the count after this hit's decrement, so the final delivery displays
			// 0.
			gamePlay.animtext.text = gamePlay.count.ToString ();
			StartCoroutine (FinishDelivery ());

		}
	}

    IEnumerator PickUp()
    {
        // The two waits add up to a 2.5 second pause before the pickup scene is switched back to
        // driving.
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(1f);
        if (gamePlay.p == 1)
        {
            gamePlay.animcam[gamePlay.p1cam].SetActive(false);
			gamePlay.animals [gamePlay.p1].SetActive (false);
            caranim[gamePlay.p1].SetActive(true);
            gamePlay.man[0].SetActive(false);
            gamePlay.c += 1;
        }
        if (gamePlay.p==2)
        {
            gamePlay.animcam[gamePlay.p2cam].SetActive(false);
			gamePlay.animals [gamePlay.p2].SetActive (false);
			caranim[gamePlay.p2].SetActive(true);
            gamePlay.man[1].SetActive(false);
            gamePlay.c += 1;

        }
		gamePlay.rcccanvas.enabled = true;
		// This releases the lock set on the pickup hit.
		gamePlay.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		gamePlay.carcam.SetActive (true);
    }

    IEnumerator FinishDelivery()
    {
       
      
        yield return new WaitForSeconds(2f);
        // When q is above zero the car is released. When it is exactly zero, success starts
        // instead. A negative q takes neither branch.
        if (gamePlay.q > 0)
        {
       		gamePlay.car[inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			gamePlay.carcam.SetActive (true);
            gamePlay.cagecam[gamePlay.p1].SetActive(false);
        }


        if (gamePlay.q == 0)
        {
            StartCoroutine(gamePlay.success());
        }
    }

    IEnumerator ShowEndCanvas()
    {
            
      
            // This wait matches the 2 second delay in FinishDelivery, so both coroutines act at
            // about the same time.
            yield return new WaitForSeconds(2f);
            // HideEndCanvas hides this canvas again one second later, and timestop stays true.
            gamePlay.endcan.enabled = true;
            GamePlay.timestop = true; 
            StartCoroutine(HideEndCanvas());
        
    }

    IEnumerator HideEndCanvas()
    {
        
        
        yield return new WaitForSeconds(1f);
        gamePlay.endcan.enabled = false;
        GamePlay.timestop = true; 
    }
}
