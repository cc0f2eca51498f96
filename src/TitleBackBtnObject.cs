/*
 * Button handlers for leaving the current screen: each plays the decision sound first, then loads
 * a scene through FadeManager or opens an external page.
 */
using UnityEngine;

public class TitleBackBtnObject : MonoBehaviour {
	void Start () {
	}

	public void pushTitleBackBtn(){
		SoundManager.Instance.PlayDecisionAudio();
		Resources.UnloadUnusedAssets();
		FadeManager.Instance.LoadScene("TitleScene", 1.6f);
	}

	public void goOtherApp(){
		SoundManager.Instance.PlayDecisionAudio();
		Resources.UnloadUnusedAssets();
		// The same page opens on Android and iPhone; other platforms open nothing.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("http://otherapps.example/?page_id=1775");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL ("http://otherapps.example/?page_id=1775");
		}
	}

	public void goBonusBtn(){
		SoundManager.Instance.PlayDecisionAudio();
		Resources.UnloadUnusedAssets();
		// BonusGame is set to 1 before the fade starts, so the value is already in PlayerPrefs
		// when GameScene loads.
		PlayerPrefs.SetInt("BonusGame",1);
		FadeManager.Instance.LoadScene("GameScene", 0.5f);
	}

	public void goLineBtn(){
		SoundManager.Instance.PlayDecisionAudio();
		Application.OpenURL("https://line.me/R/ti/p/%40sampleaccount");
	}
}
