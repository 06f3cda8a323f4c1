/*
 * Downloads two remote text files to fill two promo buttons. The first file holds a count used to
 * pick a random entry. The second file holds entries with a title, a link and an icon. Start waits
 * for rndCheck to finish before running Check, because Check matches entries against the number
 * rndCheck picked. A failed download in any of the three coroutines hides both buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class readTxtURL : MonoBehaviour
{
	// Use this for initialization
	public int rndNumber;
	public int rnd;
	public string iconURL;
	public string linkURL;
	public string appTitle;
	public GameObject btnObject;
	public GameObject btnObject1;
	public GameObject iconTex;

	public IEnumerator Start()
	{
		yield return StartCoroutine (rndCheck ());

		StartCoroutine(Check());
	}

	public void Awake()
	{

	}

	public void onClickLink()
	{
		Application.OpenURL(linkURL);
	}

	IEnumerator LoadImage(string iconURL)
	{
		WWW iconW = new WWW(iconURL);
		yield return iconW;
		if (iconW.isDone && iconW.error == null) {
			Sprite iconSprite = Sprite.Create (iconW.texture, new Rect (0, 0, iconW.texture.width, iconW.texture.height), new Vector2 (50, 50));
			btnObject.GetComponent<Image>().sprite = iconSprite;
			btnObject1.GetComponent<Image>().sprite = iconSprite;
		} else {
			btnObject.SetActive(false);
			btnObject1.SetActive(false);
		}
	}

	IEnumerator rndCheck()
	{
		WWW links = new WWW("http://www.promo-host.example/Ads/links.txt");
		yield return links;
		if (links.isDone && links.error == null && links.bytesDownloaded > 0) {
			rnd = int.Parse(links.text);
			// Random.Range with int arguments excludes the upper bound, so a count of 5 gives 0 to
			// 4.
			rndNumber = Random.Range (0, rnd);
		} else {
			btnObject.SetActive(false);
			btnObject1.SetActive(false);
		}
	}

	IEnumerator Check()
	{
		
		WWW titles = new WWW("http://www.promo-host.example/Ads/titles.txt");
		yield return titles;
		if (titles.isDone) {
			if (titles.error != null) {
				Debug.Log ("Error .. " + titles.error);
				btnObject.SetActive(false);
				btnObject1.SetActive(false);
			} else {
				// Entries are separated by '^' and fields by '|': entry number, title, link, then
				// icon URL.
				string[] linesInFile = titles.text.Split ('^');
				foreach (string line in linesInFile) {
					string[] sectionInLine = line.Split('|'); 
					if (rndNumber == int.Parse (sectionInLine [0].Trim ())) {
						appTitle = sectionInLine [1].Trim ();
						linkURL = sectionInLine [2].Trim ();
						iconURL = sectionInLine [3].Trim ();
						StartCoroutine (LoadImage (iconURL));

					}
				}
			}
		} else {
			btnObject.SetActive(false);
			btnObject1.SetActive(false);
		}
	}
}
