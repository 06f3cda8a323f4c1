/*
 * Starts loading the scene named in SceneName in the background, holding back its activation. It
 * then shows one of three loading indicators and lets the new scene activate when that indicator
 * finishes. LateUpdate drives the chosen indicator every frame. Bullet mode spawns a copy of
 * BulletPrefab every half second, each further right, until the latest one reaches the screen
 * width. Straight mode fills an image, and circular mode plays a rotation animation and activates
 * the scene after five seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// <para>this is used to show progress of something.</para>
/// <para>Have three type of Progress bars.</para>
/// </summary>
public class ProgressHandler : MonoBehaviour
{
    /// <summary>
	/// Different types of Progress bars
    /// </summary>
    public enum ProgressTypes
    {
        StraightProgress,
        CircularProgress,
        BulletProgress
    }
    public ProgressTypes progressType;

    public Image StraightProgress;
    public Image CircularProgress;
    public GameObject BulletPrefab;
    private GameObject bullet;

    public string SceneName;

    private AsyncOperation async;
    public Image currentProgress;

    public GameObject straightProgress, circularProgress, bulletProgress;
    float bulletOffset = -15f;

    // Use this for initialization
    void Start ()
    {
        // With an empty SceneName no load starts and async stays null, so the indicators still run
        // but never change scene.
        if (SceneName.Length > 0)
        {
            async = SceneManager.LoadSceneAsync(SceneName);
            // This keeps the loaded scene from replacing the current one until an indicator sets
            // allowSceneActivation to true.
            async.allowSceneActivation = false;
        }

        if (progressType == ProgressTypes.BulletProgress)
        {
            straightProgress.SetActive(false);
            circularProgress.SetActive(false);
            bulletProgress.SetActive(true);

           // Adding the prefab's own x again doubles it, so the first bullet sits at twice the
           // prefab's x (for example 20 for x = 10).
           bullet= Instantiate(BulletPrefab.gameObject, BulletPrefab.transform.position + new Vector3(BulletPrefab.transform.position.x, 0, 0), Quaternion.identity) as GameObject;


            bullet.transform.SetParent(GameObject.FindGameObjectWithTag("boundry").transform);
        }
        else if (progressType == ProgressTypes.StraightProgress)
        {
            circularProgress.SetActive(false);
            BulletPrefab.SetActive(false);
        }
        else if (progressType == ProgressTypes.CircularProgress)
        {
            straightProgress.SetActive(false);
            BulletPrefab.SetActive(false);
        }
    }
    void CreateBulletProgress()
    {
        // Only the most recent bullet is checked. Because bulletOffset += 20 is evaluated before
        // use, bullets land at the prefab x + 5, then + 25, + 45, and so on.
        if (bullet.transform.position.x <= Screen.width)
        {
            bullet = Instantiate(BulletPrefab.gameObject, BulletPrefab.transform.position + new Vector3(bulletOffset += 20, 0, 0), Quaternion.identity) as GameObject;
            bullet.transform.SetParent(GameObject.FindGameObjectWithTag("boundry").transform);
        }
        else if (bullet.transform.position.x >= Screen.width)
        {
            if (async != null)
                async.allowSceneActivation = true;
        }
    }
    
    void CreateCircularProgress()
    {
        currentProgress.GetComponent<Animator>().Play("rotation");
        // This is called every frame, so a new five-second Invoke is queued each frame; the first
        // one to fire activates the scene.
        Invoke("InitializeGamePlay", 5f);


    }
    void InitializeGamePlay()
    {
        if (async != null)
            async.allowSceneActivation = true;
    }

    void CreateStraightProgress()
    {
        print("here");

        // At 0.5 per second, a fill starting at 0 reaches 1 after about two seconds.
        currentProgress.fillAmount += 0.5f * Time.deltaTime;

        if (currentProgress.fillAmount >= 1)
        {
            if (async != null)
                async.allowSceneActivation = true;
        }
    }

    // Update is called once per frame
    void LateUpdate ()
    {
        switch (progressType)
        {
            case ProgressTypes.BulletProgress:
                // The IsInvoking check keeps at most one call pending, so a bullet is added at
                // most every half second even though LateUpdate runs each frame.
                if (!IsInvoking("CreateBulletProgress"))
                    Invoke("CreateBulletProgress", 0.5f);
                break;
            case ProgressTypes.CircularProgress:
                currentProgress = CircularProgress;
                CreateCircularProgress();
                break;
            case ProgressTypes.StraightProgress:
                    currentProgress = StraightProgress;
                CreateStraightProgress();
                break;
        }
    }
}
