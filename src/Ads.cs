/*
 * Decides on each retry whether a video ad plays before the restart. showAd counts its calls and
 * shows the ad only on even counts when one is ready; otherwise it calls starting at once on the
 * RetryButton of the object named Retry. The ad result callback makes that same restart call for
 * every outcome.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Ads : MonoBehaviour
{
    private RetryButton rb;
    private int counter;
    void Start()
    {
        counter = 0;
    }

    public void showAd()
    {
        counter++;
        
        if (Advertisement.IsReady())
        {
            // counter starts at 0, so while ads stay ready the first press (1) restarts directly
            // and the second (2) plays the ad, and so on alternately.
            if (counter % 2 == 0)
            {
                Advertisement.Show("video", new ShowOptions() { resultCallback = handeAdResult });
            }
            else
            {
                rb = GameObject.Find("Retry").GetComponent<RetryButton>();
                rb.starting();
            }        
        }
        else
        {
            rb = GameObject.Find("Retry").GetComponent<RetryButton>();
            rb.starting();
        }

    }


    void handeAdResult(ShowResult result)
    {
        rb = GameObject.Find("Retry").GetComponent<RetryButton>();
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("player completed");
                rb.starting();
                break;
            case ShowResult.Skipped:
                Debug.Log("player didn't complete");
                rb.starting();
                break;
            case ShowResult.Failed:
                Debug.Log("player failed to launch?internet?");
                rb.starting();
                break;
        }
    }

}
