/*
 * Backs the share and rate buttons. On Android it opens the system share sheet with a fixed
 * subject and message through JNI calls, and RateUs opens the app's store listing.
 */
using System.Collections;
using UnityEngine;

public class ShareAndRate : MonoBehaviour
{
    private string subject = "Brick Breaker";

    private string body = "Hey, Let's play together this brick breaker galaxy Edition game (https://play.google.com/store/apps/details?id=com.example.brickbreaker)";

    public void OnAndroidTextSharingClick()
    {
        base.StartCoroutine(this.ShareAndroidText());
    }

    private IEnumerator ShareAndroidText()
    {
        // The Java calls run after the current frame finishes rendering, not inside the button
        // click itself.
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Builds an ACTION_SEND intent carrying plain text, with subject and body set as the
        // EXTRA_SUBJECT and EXTRA_TEXT extras.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), this.subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), this.body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // Wraps the intent in a chooser titled "Share Via" and starts it from Unity's current
        // activity, so the user picks the sharing app.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

    public void OniOSTextSharingClick()
    {
    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.example.brickbreaker");
    }
}
