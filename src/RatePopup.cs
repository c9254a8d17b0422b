using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class RatePopup : MonoBehaviour
{
	public GameObject ratePopupOBJ;
	public int showPopupFirstTime;
	public int showPopupRepetative;
	public string amazonRateURL;
	public string otherRateURL;
	public bool isAmazon = false;
	public string iosRateURL = "itms-apps://itunes.apple.com/app/idYOUR_ID"; //Replace YOUR _ID with the actual iOS app ID
	public string androidRateURL = "market://details?id=YOUR_ID"; //Replace YOUR _ID with the actual Android app ID
	public int showPopupNum; //Countdown of launches until the dialog box is displayed

	void Awake()
	{
	}

	//Used to initialize stuff
	void Start()
	{
		ratePopupOBJ.SetActive(false);
		// The saved countdown persists across launches, and the first run starts from
		// showPopupFirstTime; for example, 3 shows the popup on the third online launch.
		showPopupNum = PlayerPrefs.GetInt("showpopup", showPopupFirstTime);

		// A negative count means the popup is disabled, and offline launches are not counted.
		if (Application.internetReachability != NetworkReachability.NotReachable && showPopupNum >= 0) //If we have the internet and the popup is not disabled
            {
			showPopupNum--;
			// The popup shows once the count reaches zero, then the count restarts from
			// showPopupRepetative.
			if (showPopupNum == 0) {
				showPopupNum = showPopupRepetative;
				ratePopupOBJ.SetActive (true);
			}
			PlayerPrefs.SetInt("showpopup", showPopupNum);
			PlayerPrefs.Save();
		}
	}

	//Opens the store URL
	public void Rate()
	{
		if (isAmazon) {
			Application.OpenURL (amazonRateURL);
		} else {
			Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? iosRateURL : androidRateURL);
		}
	}

	public void RateNow()
	{
		Debug.Log ("RATE");
		Rate();
		// -1 disables the popup for good once saved.
		showPopupNum = -1;
		PlayerPrefs.SetInt("showpopup", showPopupNum);
		PlayerPrefs.Save();
		ratePopupOBJ.SetActive(false);
	}

	//The popup is closing
	public void Close()
	{
		Debug.Log ("Cancel");
		showPopupNum = showPopupRepetative;
		ratePopupOBJ.SetActive(false);	
	}

	//Gets called before the scene is unloaded and the application closes
	void OnApplicationQuit()
	{
		// A launch's count and a rating are saved when made, so they persist when the app is
		// killed without a quit.
		PlayerPrefs.SetInt("showpopup", showPopupNum);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
