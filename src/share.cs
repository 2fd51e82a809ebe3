/*
 * Shares the player's best score as plain text through Android's send intent. A click starts a
 * coroutine that builds the intent via the Java bridge and shows the system chooser from Unity's
 * current activity. RateUs opens a store link.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class share : MonoBehaviour {

    Health h;
    private string subject;
    private string body;

	// Use this for initialization
	void Start () {

        // Health is found by the object name _script. If no object has that name, Start throws.
        h = GameObject.Find("_script").GetComponent<Health>();

        subject = "ROCK-PAPER-SCISSOR GAME";
	}
	
	void OnMouseDown () {
        OnAndroidTextSharingClick();
	}

    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();
        // From here to the end, each call goes through the Android Java bridge and needs the
        // Android runtime.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        // The score comes from PlayerPrefs, not the live game. GetInt returns 0 when the key has
        // never been saved.
        body =  "I scored " + PlayerPrefs.GetInt("highestScore") + " points in #RockPaperScissorRPS ! Can you beat my score?  https://rps-game.example/get";
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The chooser has to be started from the running Unity activity.
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // Option for the chooser popup
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");

        // Because the intent is wrapped in a chooser, the user picks the target app each time.
        currentActivity.Call("startActivity", jChooser);
    }

    public void OniOSTextSharingClick()
    {
    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=YOUR_ID");
    }
}
