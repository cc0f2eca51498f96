/*
 * Plays the decision sound, then opens the review address saved in PlayerPrefs for Android or
 * iPhone; other platforms open nothing.
 */
using UnityEngine;

public class ReviewBtnObject : MonoBehaviour {
	public void goReviewBtn(){
		SoundManager.Instance.PlayDecisionAudio();
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL (PlayerPrefs.GetString ("Android_Review"));
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL (PlayerPrefs.GetString ("iOS_Review"));
		}
	}
}
