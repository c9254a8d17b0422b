// Stand-in for the ad service's handler: no ad network is reached here, so an interstitial
// ad only says that it shows.
using UnityEngine;

public class AdmobHandler : MonoBehaviour
{
    public static AdmobHandler Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("An interstitial ad shows.");
    }
}
