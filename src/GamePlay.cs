/*
 * Runs one level of a timed game in which a car collects animals, driven by the level number saved
 * in PlayerPrefs. Start resets all animals, cages and markers, then a per-level block places the
 * chosen car, shows that level's animal with its intro camera and starts StartLevel. After two
 * seconds StartLevel ends the intro, sets q to twice the animal count and releases the car. From
 * then on Update switches parking markers on by q's value, sets the static levelcomplete flag and
 * refreshes the score texts, and runs the countdown only while the static timestop is false. The
 * countdown reaching zero leads to Failed1, success adds a time-based bonus to the saved total,
 * and the public methods handle pause, resume, restart and navigation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using MadLevelManager;

/// <summary>
/// Scene controller that needs an AudioSource on its own GameObject and Inspector-filled arrays
/// large enough for every index a level block in Start assigns.
/// </summary>
public class GamePlay : MonoBehaviour {

	/// <summary>
	/// Car objects whose Rigidbody constraints are frozen and released; inappurchase.count selects
	/// the entry, the same index used to read car1.
	/// </summary>
	public GameObject[] car;
	/// <summary>
	/// Transforms moved to the level's spawn point and rotated, read at inappurchase.count just
	/// like car.
	/// </summary>
	public Transform [] car1;
	/// <summary>
	/// Intro cameras; a level switches on the one at p1cam and StartLevel switches it off again.
	/// </summary>
	public GameObject[] animcam;
    public GameObject carcam;
    /// <summary>
    /// Free animals indexed by p1 and p2; Start deactivates all of them, then shows the level's p1
    /// entry for the intro.
    /// </summary>
    public GameObject[] animals;
	/// <summary>
	/// Spawn points; each level block copies the position of one entry onto the car.
	/// </summary>
	public GameObject[] carpos;
    public GameObject[] cagecam;
    /// <summary>
    /// Caged counterparts of animals at the same indices; all start active and the level's p1 and
    /// p2 entries are hidden.
    /// </summary>
    public GameObject[] cageanimals;
    /// <summary>
    /// Parking markers that Update switches on as q changes; startparking[k] and Endparking[k] are
    /// read in pairs.
    /// </summary>
    public GameObject[] startparking;
    public GameObject[] Endparking;
    public GameObject[] man;
    /// <summary>
    /// Level markers; the entry at t is shown during the intro and hidden when StartLevel finishes.
    /// </summary>
    public GameObject[] target;
    /// <summary>
    /// StartLevel writes 2 for one-animal levels and 4 for two-animal levels; Start and Update
    /// branch on the values 1 to 4.
    /// </summary>
    public int q = 0;
	/// <summary>
	/// Indices into animals and cageanimals; p2 is only assigned by the two-animal level blocks.
	/// </summary>
	public int p1;
	public int p2;
	public int p;
	public int val;
	/// <summary>
	/// Indices into animcam; only the camera at p1cam is switched on and off in this class.
	/// </summary>
	public int p1cam;
	public int p2cam;
	public float waitTime = 30.0f;
	float TimeInSeconds;
	/// <summary>
	/// Static, so other classes can read it without a reference; Update recomputes it from q on
	/// every frame.
	/// </summary>
	public static bool levelcomplete = false;
	/// <summary>
	/// Seconds left; SetTime counts it down and success picks the bonus band from what remains.
	/// Level 1, for example, starts it at 75.
	/// </summary>
	public float MyTimer;
	public int c;
	/// <summary>
	/// Set by each level block and copied into endtext at the end of Start.
	/// </summary>
	public int l;
	/// <summary>
	/// Index into target for the marker shown during the intro.
	/// </summary>
	public int t;
	public Text timeMins;
	public Text animtext;
	public Text txtscore;
	public Text starttext;
	public Text endtext;
	public Canvas successCanvas, failed, paused;
	/// <summary>
	/// levelup is shown by success, fail by Failed1, and pause1 by pause until Resume hides it.
	/// </summary>
	public GameObject levelup, fail, pause1;
	public Canvas okcan,endcan;
	public Text successScore;
	public Text failTextTotalScore;
	public Text successTotalScore;
	/// <summary>
	/// Copy of PlayerPrefs TOTALSCORE, reloaded every frame in Update so the score texts follow any
	/// change to the saved value.
	/// </summary>
	public int totalscore;
	int levelscore;
	/// <summary>
	/// Number of animals in the level, 1 or 2, written to animtext in Start.
	/// </summary>
	public int count=0;
	/// <summary>
	/// Read by WaitForAnimation to choose between moving on through MadLevel and loading scene
	/// index 1.
	/// </summary>
	bool completed = false;
	/// <summary>
	/// Static countdown gate: while false, Update calls SetTime; StartLevel, pause, success and
	/// Failed1 set it true and Resume sets it false. Being static, it keeps its value across scene
	/// loads until the next Start resets it.
	/// </summary>
	public static bool timestop;
	public int level;
	Choosecar choosecar;
	/// <summary>
	/// Found by type in Start; StartLevel enables its starting member when the intro ends.
	/// </summary>
	Buttoncode btncode;
	/// <summary>
	/// Driving canvas, hidden at start, on pause, on success and on failure, and shown again by
	/// Resume.
	/// </summary>
	public Canvas rcccanvas;
	public GameObject minimap;

	/// <summary>
	/// Clip played once per button press before waitSeconds brings back the default clip.
	/// </summary>
	public AudioClip sound_touch;
	AudioSource audio;
	/// <summary>
	/// The AudioSource's own clip, captured in Start so it can be restored after each click.
	/// </summary>
	AudioClip defaultClip;

	/// <summary>
	/// Builds the level from the saved number. It must finish before StartLevel resumes after its
	/// delay, because that coroutine reads level, p1, p1cam and t assigned here.
	/// </summary>
	void Start () 
	{
		// Values outside 1 to 20 match no block below, so no intro runs, StartLevel is never
		// started and the end text reads "Level 0 Completed... ".
		level = PlayerPrefs.GetInt("CurrentLevel");
		Debug.Log(level);
		btncode  = FindObjectOfType(typeof(Buttoncode)) as Buttoncode;
        choosecar = FindObjectOfType(typeof(Choosecar)) as Choosecar;
        
		allAds.chartboostAdsInter();

		// Lets Update run the countdown during the two-second intro; StartLevel sets it to true
		// again when the intro ends.
		timestop = false;

		audio = GetComponent<AudioSource>();
		audio.volume = 1;
		// Keep the source's own clip so waitSeconds can return to it after a click sound.
		defaultClip = audio.clip;

		// Each canvas field is replaced by the Canvas found on that same GameObject.
		successCanvas = successCanvas.GetComponent<Canvas>();
		failed = failed.GetComponent<Canvas>();
		paused = paused.GetComponent<Canvas>();
		endcan = endcan.GetComponent<Canvas>();
		rcccanvas = rcccanvas.GetComponent<Canvas>();

		rcccanvas.enabled=false;
		endcan.enabled = false;

		minimap.SetActive (false);
		// Hold the chosen car still during the intro; StartLevel removes every constraint once the
		// intro is over.
		car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		totalscore = PlayerPrefs.GetInt ("TOTALSCORE");
		txtscore.text = totalscore.ToString ();

		// Reset every animal and cage first, so the level block below only has to switch on its
		// own entries.
		for (int i = 0; i < animals.Length; i++)
		{
			animals[i].SetActive(false);
		}
		for (int i = 0; i < cageanimals.Length; i++)
		{
			cageanimals[i].SetActive(true);
		}

		// Endparking is read at the same index, so it needs at least as many entries as
		// startparking.
		for (int i = 0; i < startparking.Length; i++)
		{
            startparking[i].SetActive(false);
            Endparking[i].SetActive(false);
		}

		for (int i = 0; i < man.Length; i++)
		{
			man[i].SetActive(false);
		}
        // Each block sets the intro text, moves and turns the car, then picks the animal (p1),
        // camera (p1cam), marker (t), timer and animal count, and ends by showing that animal and
        // starting StartLevel. Rotate adds to the car's current rotation rather than replacing it.
        if (level == 1)
        {
			starttext.text = "Tiger... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[0].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 270, 0);
            p1 = 0;
            p1cam = 0;
            MyTimer = 75;
            count = 1;
            l = 1;
            t = 0;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            // The clip name must match a clip on that animal's Animation component; the names
            // differ from level to level.
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());

        }
        if (level == 2)
        {
			starttext.text = "FallowDeer... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[1].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 270, 0);
            count = 1;
            p1 = 5;
            p1cam = 1;
            MyTimer = 120;
            l = 2;
            t = 9;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("IdleA");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 3)
        {
			starttext.text = "Cheeta... bring back to the zoo. ";
            // The spawn index does not follow the level number; this level starts the car at
            // carpos[10].
            car1[inappurchase.count].transform.position = carpos[10].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 260, 0);
            p1 = 2;
            p1cam = 2;
            MyTimer = 90;
            count = 1;
            l = 3;
            t = 1;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 4)
        {
			starttext.text = "Hyena... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[11].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 260, 0);
            p1 = 3;
            p1cam = 3;
            MyTimer = 75;
            count = 1;
            l = 4;
            t = 2;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        // Two-animal level: p2 and p2cam are set and the second cage is hidden as well, but only
        // the p1 animal is shown. Here p1 4 and p2 5 hide cageanimals[4] and [5], count 2 shows
        // "2", and StartLevel will later set q to 4.
        if (level == 5)
        {
			starttext.text = "Gazelle & FallowDeer... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[1].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 270, 0);
            p1 = 4;
            p2 = 5;
            p1cam = 4;
            p2cam = 1;
            MyTimer = 210;
            count = 2;
            l = 5;
            t = 10;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 6)
        {
			starttext.text = "Cheeta... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[5].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 180, 0);
            p1 = 2;
            p1cam = 5;
            MyTimer = 120;
            count = 1;
            l = 6;
            t = 3;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 7)
        {
			starttext.text = "Bison... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[7].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 260, 0);
            p1 = 7;
            p1cam = 6;
            MyTimer = 120;
            count = 1;
            l = 7;
            t = 11;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("SitDOwnIdle");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 8)
        {
			starttext.text = "Horse... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[8].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 250, 0);
            p1 = 8;
            p1cam = 7;
            MyTimer = 120;
            count = 1;
            l = 8;
            t = 12;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 9)
        {
			starttext.text = "Gorilla & Elephant... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[4].transform.position;
            car1[inappurchase.count].transform.Rotate(0, -5, 0);
            p1 = 9;
            p2 = 10;
            p1cam = 8;
            p2cam = 4;
            MyTimer = 240;
            count = 2;
            l = 9;
            t = 13;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Idle2");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 10)
        {
			starttext.text = "Bear & Tiger... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[2].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 235, 0);
            p1 = 11;
            p2 = 0;
            p1cam = 9;
            p2cam = 10;
            MyTimer = 240;
            count = 2;
            l = 10;
            t = 14;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("surprised");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 11)
        {
			starttext.text = "Buffalo... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[3].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 180, 0);
            p1 = 1;
            p1cam = 11;
            MyTimer = 120;
            count = 1;
            l = 11;
            t = 15;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 12)
        {
			starttext.text = "Gazelle... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[9].transform.position;
            car1[inappurchase.count].transform.Rotate(0, -10, 0);
            p1 = 4;
            p1cam = 12;
            MyTimer = 120;
            count = 1;
            l = 12;
            t = 16;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 13)
        {
			starttext.text = "Hyena & FallowDeer... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[6].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 100, 0);
            p1 = 3;
            p2 = 5;
            p1cam = 13;
            p2cam = 14;
            MyTimer = 240;
            count = 2;
            l = 13;
            t = 4;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 14)
        {
			starttext.text = "Cheeta & Bison... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[4].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 175, 0);
            p1 = 2;
            p2 = 7;
            p1cam = 15;
            p2cam = 16;
            MyTimer = 240;
            count = 2;
            l = 14;
            t = 5;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 15)
        {
			starttext.text = "Tiger & Elephant... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[1].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 270, 0);
            p1 = 0;
            p2 = 10;
            p1cam = 17;
            p2cam = 12;
            MyTimer = 240;
            count = 2;
            l = 15;
            t = 6;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 16)
        {
			starttext.text = "Bear... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[6].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 100, 0);
            p1 = 11;
            p1cam = 18;
            MyTimer = 150;
            count = 1;
            l = 16;
            t = 17;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("surprised");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 17)
        {
			starttext.text = "Bison & Gorilla... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[7].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 80, 0);
            p1 = 7;
            p2 = 9;
            p1cam = 19;
            p2cam = 20;
            MyTimer = 240;
            count = 2;
            l = 17;
            t = 18;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("SitDOwnIdle");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 18)
        {
			starttext.text = "Cheeta & Horse... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[2].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 235, 0);
            p1 = 2;
            p2 = 8;
            p1cam = 21;
            p2cam = 22;
            MyTimer = 240;
            count = 2;
            l = 18;
            t = 7;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Rest");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 19)
        {
			starttext.text = "Tiger & Elephant... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[9].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 170, 0);
            p1 = 0;
            p2 = 10;
            p1cam = 23;
            p2cam = 1;
            MyTimer = 240;
            count = 2;
            l = 19;
            t = 8;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Eating");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        if (level == 20)
        {
			starttext.text = "FallowDeer & Bear... bring back to the zoo. ";
            car1[inappurchase.count].transform.position = carpos[5].transform.position;
            car1[inappurchase.count].transform.Rotate(0, 0, 0);
            p1 = 5;
            p2 = 11;
            p1cam = 24;
            p2cam = 25;
            MyTimer = 240;
            count = 2;
            l = 20;
            t = 19;
            target[t].SetActive(true);
            animals[p1].SetActive(true);
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("IdleA");
            animcam[p1cam].SetActive(true);
            StartCoroutine(StartLevel());
        }
        // Only acts if q already holds 2 or 4 at this point, for example from the Inspector, since
        // StartLevel changes q only after its delay. With 4, both animals are shown, unlike in the
        // level blocks above.
        if (q == 2)
		{
			cageanimals[p1].SetActive(false);
			animals[p1].SetActive(true);
		}
        if (q ==4)
        {
            cageanimals[p1].SetActive(false);
            cageanimals[p2].SetActive(false);
            animals[p1].SetActive(true);
            animals[p2].SetActive(true);
        }

		// l and count come from the level block that ran; both keep their defaults if no block
		// matched.
		endtext.text = "Level " + l + " Completed... ";
		animtext.text = count.ToString();
	
	}


	/// <summary>
	/// Called every frame: runs the countdown while timestop is false, switches markers on by q,
	/// recomputes levelcomplete and refreshes the score texts.
	/// </summary>
	void Update () 
	{
        Debug.Log(timestop);
		if (timestop == false)
        {
            SetTime();

        }

        // One-animal levels: q 2 shows start marker 0 and q 1 shows end marker 0. Markers are only
        // ever switched on here, so an earlier marker stays visible after q moves on.
        if (level == 1)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 2)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
       
        if (level == 3)
        {
            if (q == 2)
            {
               startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 4)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        
        // Two-animal levels work in pairs: q 4 and 3 use marker 0, and q 2 and 1 use marker 1.
        // After StartLevel sets q to 4, startparking[0] appears; at 3, Endparking[0] is added
        // alongside it.
        if (level == 5)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
       
        if (level == 6)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 7)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 8)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 9)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 10)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 11)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 12)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 13)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 14)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 15)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 16)
        {
            if (q == 2)
            {
                startparking[0].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[0].SetActive(true);
            }
        }
        if (level == 17)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 18)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 19)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }
        if (level == 20)
        {
            if (q == 4)
            {
                startparking[0].SetActive(true);
            }
            if (q == 3)
            {
                Endparking[0].SetActive(true);
            }

            if (q == 2)
            {
                startparking[1].SetActive(true);
            }
            if (q == 1)
            {
                Endparking[1].SetActive(true);
            }
        }

        // True exactly when q is 1 or 3, the values at which an end marker is shown; any other
        // value clears the flag on the same frame.
        if (q==1||q==3)
        {
        	levelcomplete=true;   
        } else
        {
        	levelcomplete=false;
        }
		// Reading PlayerPrefs each frame lets all three score texts show a total saved elsewhere,
		// including the bonus written by success.
		totalscore = PlayerPrefs.GetInt ("TOTALSCORE");
		txtscore.text = totalscore.ToString ();
		successTotalScore.text = totalscore.ToString ();
		failTextTotalScore.text = totalscore.ToString ();
	}	
	
	/// <summary>
	/// Ends the intro after two seconds. Per level it sets q and hides the animal and its camera,
	/// then releases the car for driving. It is started only from Start's level blocks.
	/// </summary>
	IEnumerator StartLevel()
	{		
		yield return new WaitForSeconds(2);

        // The blocks differ only in the value of q and the clip name: one-animal levels get 2 and
        // two-animal levels get 4, which Update maps onto markers.
        if (level == 1)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 2)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Agressive");
        }
        if (level == 3)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 4)
        {
            q = 2;

            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 5)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 6)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 7)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("StretchIdle");
        }
        if (level == 8)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Attack01");
        }
        if (level == 9)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 10)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("roar");
        }
        if (level == 11)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 12)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 13)
        {
            q = 4;

            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 14)
        {
            q = 4;

            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 15)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 16)
        {
            q = 2;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("roar");
        }
        if (level == 17)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("StretchIdle");
        }
        if (level == 18)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 19)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        if (level == 20)
        {
            q = 4;
            animals[p1].SetActive(false);
            animcam[p1cam].SetActive(false);
            animals[p1].GetComponent<Animation>().Play("Fight Idle");
        }
        // Shared tail for every level: hide the intro marker and show the minimap. Setting
        // timestop to true halts SetTime, the starting control on btncode is enabled, and clearing
        // all constraints lets the car move.
        target[t].SetActive(false);
        minimap.SetActive(true);
		timestop = true;
        btncode.starting.enabled = true;
		car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Public coroutine that waits two seconds, adds a bonus to the saved TOTALSCORE based on the
	/// time left and shows levelup. The bands don't overlap, so at most one SetInt runs. With 120
	/// seconds left the 100 to 150 band adds 1100; exactly 0 matches no band and adds nothing.
	/// </summary>
	public IEnumerator success()
	{
		yield return new WaitForSeconds(2);
		// The score is read after the delay, so any change saved during the wait is kept in the
		// sum.
		int scr = PlayerPrefs.GetInt ("TOTALSCORE");

		if (MyTimer >=200)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 1300);
		}
		if (MyTimer >=150 && MyTimer <200)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 1200);
		}
		if (MyTimer >=100 && MyTimer <150)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 1100);
		}
		if (MyTimer >=50 && MyTimer <100)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 1000);
		}
		if (MyTimer >=25 && MyTimer <50)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 900);
		}
		if (MyTimer >0 && MyTimer <25)
		{
			PlayerPrefs.SetInt ("TOTALSCORE", scr + 850);
		}
			
		rcccanvas.enabled = false;
		paused.enabled=false;
		levelup.SetActive(true);
		// Stops the countdown so Update no longer calls SetTime and the timer can't reach zero and
		// start Failed1 afterwards.
		timestop = true;
	}

	/// <summary>
	/// Plays sound_touch once, then lets waitSeconds return to the default clip. Stopping first
	/// clears isPlaying, so the check passes and the click interrupts the looping clip.
	/// </summary>
	void Play_ButtonClickSound() 
	{
		audio.Stop();
		if (!audio.isPlaying) 
		{
			audio.clip = sound_touch;
			audio.volume = 1;
			audio.loop = false;
			audio.Play();
			// Started by name, so renaming waitSeconds breaks this call only at run time, with no
			// compile error.
			StartCoroutine("waitSeconds");
		}
	}

	/// <summary>
	/// After 0.1 seconds, restarts the clip captured in Start on loop, cutting off whatever is left
	/// of the click.
	/// </summary>
	IEnumerator waitSeconds() 
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play();         
	}

	/// <summary>
	/// Counts MyTimer down by frame time and shows whole seconds. Starting from 75, a 0.02-second
	/// frame leaves 74.98, which shows "74".
	/// </summary>
	public void SetTime() 
	{
		if (MyTimer > 0)
		{
			MyTimer -= Time.deltaTime;
			int seconds = Mathf.FloorToInt(MyTimer);
			timeMins.text = seconds.ToString();
		}
		// A separate if rather than else, so the value just lowered in the first branch is checked
		// on the same frame. A timer already at 0 also lands here, is clamped to 0 and starts
		// Failed1.
		if (MyTimer < 1)
		{
			MyTimer = 0;
			StartCoroutine(Failed1());
		}
	}
	/// <summary>
	/// After one second, hides the success, pause and driving canvases, freezes the car and shows
	/// fail. Setting timestop to true stops Update from calling SetTime again.
	/// </summary>
	public IEnumerator Failed1()
	{
		yield return new WaitForSeconds(1);
		successCanvas.enabled = false;
		paused.enabled = false;
        rcccanvas.enabled = false;
		car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		fail.SetActive(true);
		timestop = true;
	}

	/// <summary>
	/// Reloads the current scene by index, so Start runs again and rebuilds the level from the
	/// saved level number.
	/// </summary>
	public void RestLevel() 
	{
		allAds.adMobIntWithUnity();
		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Reverses pause: releases the car, shows the driving canvas and lets Update resume the
	/// countdown by clearing timestop.
	/// </summary>
	public void Resume()
	{
		Play_ButtonClickSound();
		timestop = false;
		rcccanvas.enabled=true;
		car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
        pause1.SetActive(false);
	}

	/// <summary>
	/// Freezes the car with all Rigidbody constraints and sets timestop so Update stops the
	/// countdown; Resume undoes each of these steps.
	/// </summary>
	public void pause()
	{
		Play_ButtonClickSound();
        pause1.SetActive(true);
		rcccanvas.enabled=false;
		car [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		timestop = true;
	}

	public void mainmenu()
	{
		Play_ButtonClickSound ();

		// Leaves the level by scene name; timestop keeps its current value until the next Start
		// resets it.
		Application.LoadLevel ("mainmenu");
	}

	/// <summary>
	/// Opens the store page built from allAds.PACKAGE_NAME.
	/// </summary>
	public void rateus()
	{
		Play_ButtonClickSound();
		Application.OpenURL("market://details?id="+allAds.PACKAGE_NAME);
	}

	/// <summary>
	/// Reports completion to LevelManger.ins with the argument 2, then loads LevelSelection by
	/// name.
	/// </summary>
	private void MarkLevelCompleted () 
	{
		LevelManger.ins.LevelCompleted (2);
		Application.LoadLevel("LevelSelection");
	}

	/// <summary>
	/// The ad call and the click sound come first; MarkLevelCompleted then records the level before
	/// LevelSelection is loaded.
	/// </summary>
	public void NextLevel () 
	{
		allAds.unityAdsWLeadbolt ();
		Play_ButtonClickSound();
		MarkLevelCompleted ();
		Application.LoadLevel("LevelSelection");
	}

	/// <summary>
	/// After two seconds: if completed is set, continues through MadLevel's extension when that is
	/// allowed, else loads the next level in the group, else falls back to the level select screen.
	/// Otherwise it loads scene index 1 and then calls LoadLevelSelectScreen.
	/// </summary>
	private IEnumerator WaitForAnimation () 
	{
		yield return new WaitForSeconds(2);
		if (completed) 
		{
			if (MadLevel.hasExtension && MadLevel.CanContinue())
			{
				MadLevel.Continue();
			}
			else if (MadLevel.HasNextInGroup(MadLevel.Type.Level))
			{
				MadLevel.LoadNextInGroup(MadLevel.Type.Level);
			}
			else
			{
				LoadLevelSelectScreen();
			}
		}
		else
		{
			Application.LoadLevel(1);
			LoadLevelSelectScreen();
		}
	}
	
	/// <summary>
	/// Prefers a level named MainLevel; otherwise takes the current group's levels of type Other,
	/// sorted by order, and loads the first. Entries with order 3 and 1, for example, load the one
	/// with order 1. An empty result only logs an error and loads nothing.
	/// </summary>
	public void LoadLevelSelectScreen ()
	{
		if (MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null) 
		{
			MadLevel.LoadLevelByName("MainLevel");
		}
		else 
		{
			string currentGroupName = MadLevel.currentGroupName;		
			MadLevelConfiguration.Group currentGroup = MadLevel.activeConfiguration.FindGroupByName(currentGroupName);
			// The query is deferred and runs when FirstOrDefault reads it; FirstOrDefault returns
			// null when no level matches, which the check below handles.
			IOrderedEnumerable<MadLevelConfiguration.Level> orderedLevels = MadLevel.activeConfiguration.levels
				.Where(level => level.groupId == currentGroup.id && level.type == MadLevel.Type.Other)
					.OrderBy(level => level.order);
			
			MadLevelConfiguration.Level levelToLoad = orderedLevels.FirstOrDefault();
			if (levelToLoad != null) {
				MadLevel.LoadLevelByName(levelToLoad.name);
			} else {
				Debug.LogError("Cannot found level to get back to :-(");
			}
		}
	}
}
