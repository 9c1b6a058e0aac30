/*
 * Shares the text of the history Text element through an Android ACTION_SEND intent with a plain
 * text type and a fixed subject. SendMoveHistory starts the intent from Unity's current activity,
 * so the system picks the receiving app. On platforms other than Android the method does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineTools : MonoBehaviour {
    public Text history;
    public void SendMoveHistory()
    {
        if (Application.platform == RuntimePlatform.Android){
            string subject = "Chess Board position";
            string text = history.text;
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
             
        }

    }
}
