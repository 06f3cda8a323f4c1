using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarCollision : MonoBehaviour
{
    GamePlay obj;
    public GameObject[] caranim;
    void Start()
    {
        obj = FindObjectOfType(typeof(GamePlay)) as GamePlay;
    }

 
    void Update()
    {
    }

    void OnCollisionEnter(Collision col)
    {
		if (col.gameObject.tag == "Carparking") {
			obj.q--;
			// Locking every position and rotation axis holds the chosen car still while the scene
			// plays; it is released with None afterwards.
			obj.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX 
			| RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			obj.p++;
			obj.carcam.SetActive (false);
			// Only p values 1 and 2 have a pickup scene; p rises on each contact, so a third
			// contact runs neither branch.
			if (obj.p == 1) {
				GameObject deleteobj = GameObject.Find ("Item[Button](Clone)");
				Destroy (deleteobj);
				obj.startparking [0].SetActive (false);
				obj.animcam [obj.p1cam].SetActive (true);
				obj.animals [obj.p1].SetActive (true);
				obj.man [0].SetActive (true);
				obj.c += 1;
			}
			if (obj.p == 2) {
				GameObject deleteobj = GameObject.Find ("Item[Button](Clone)");
				Destroy (deleteobj);
				obj.startparking [1].SetActive (false);
				obj.animcam [obj.p2cam].SetActive (true);
				obj.animals [obj.p2].SetActive (true);
				obj.man [1].SetActive (true);
				obj.c += 1;
			}
			obj.rcccanvas.enabled = false;
			// The car stays frozen and its controls hidden until this coroutine finishes.
			StartCoroutine (start());
		}
    
		if (col.gameObject.tag == "Endparking") {
			obj.q--;
			obj.count--; 
			obj.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX 
			| RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX
			| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			obj.carcam.SetActive (false);
			if (obj.p == 1) {
				GameObject deleteobj = GameObject.Find ("Item[Button](Clone)");
				Destroy (deleteobj);
				obj.Endparking [0].SetActive (false);
				caranim [obj.p1].SetActive (false);
				obj.cagecam [obj.p1].SetActive (true);
				obj.cageanimals [obj.p1].SetActive (true);
			}
			if (obj.p == 2) {
				GameObject deleteobj = GameObject.Find ("Item[Button](Clone)");
				Destroy (deleteobj);
				obj.Endparking [1].SetActive (false);
				caranim [obj.p2].SetActive (false);
				obj.cagecam [obj.p2].SetActive (true);
				obj.cageanimals [obj.p2].SetActive (true);
			}
			// Count reaches zero only on the final delivery; Ending1 then shows the end canvas
			// while Ending also runs.
			if (obj.count == 0) {
				StartCoroutine (Ending1 ());
			} 

			obj.animtext.text = obj.count.ToString ();
			// Runs on every delivery: with q above zero the car is unfrozen after two seconds, at
			// zero success is started instead.
			StartCoroutine (Ending ());

		}
	}

    IEnumerator start()
    {
        // The two waits add up to 2.5 seconds, the length of the pickup scene.
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(1f);
        if (obj.p == 1)
        {
            obj.animcam[obj.p1cam].SetActive(false);
			obj.animals [obj.p1].SetActive (false);
            caranim[obj.p1].SetActive(true);
            obj.man[0].SetActive(false);
            obj.c += 1;
        }
        if (obj.p==2)
        {
            obj.animcam[obj.p2cam].SetActive(false);
			obj.animals [obj.p2].SetActive (false);
			caranim[obj.p2].SetActive(true);
            obj.man[1].SetActive(false);
            obj.c += 1;

        }
		// Controls and camera return only after the animal scene has been hidden.
		obj.rcccanvas.enabled = true;
		obj.car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		obj.carcam.SetActive (true);
    }

    IEnumerator Ending()
    {
       
      
        yield return new WaitForSeconds(2f);
        if (obj.q > 0)
        {
       		obj.car[inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			obj.carcam.SetActive (true);
            obj.cagecam[obj.p1].SetActive(false);
        }


        if (obj.q == 0)
        {
            StartCoroutine(obj.success());
        }
    }

    IEnumerator Ending1()
    {
            
      
            yield return new WaitForSeconds(2f);
            // Ending2 hides this canvas again one second later, and timestop stays true.
            obj.endcan.enabled = true;
            GamePlay.timestop = true; 
            StartCoroutine(Ending2());
        
    }

    IEnumerator Ending2()
    {
        
        
        yield return new WaitForSeconds(1f);
        obj.endcan.enabled = false;
        GamePlay.timestop = true; 
    }
}
