using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene changes: the full-screen image goes from clear to black over interval seconds, the scene loads,
/// then the image goes back to clear over interval.
/// </summary>
public class FadeManager : MonoBehaviour {
	public Image fadeImage;						// 画面全体を覆うImageをセット
	private static FadeManager instance;
	public static FadeManager Instance {
		get {
			if (instance == null) {
				instance = (FadeManager)FindObjectOfType (typeof(FadeManager));
				if (instance == null) {
					Debug.LogError ("FadeManager Instance Error");
				}
			}
			return instance;
		}
	}

	private string nextScene;					// 読み込むシーン名
	private float interval;						// 暗転・明転にかける秒数
	private float time;							// 暗転・明転を始めてからの秒数
	private bool isFadeOut;						// 暗転中かどうか
	private bool isFadeIn;						// 明転中かどうか

	public void LoadScene(string scene, float interval){
		nextScene = scene;
		this.interval = interval;
		time = 0;
		isFadeOut = true;
		isFadeIn = false;
	}

	void Update(){
		if(!isFadeOut && !isFadeIn)
			return;
		time += Time.deltaTime;
		float rate = time < interval ? time / interval : 1;
		fadeImage.color = new Color(0, 0, 0, isFadeOut ? rate : 1 - rate);
		if(rate < 1)
			return;
		time = 0;
		if(isFadeOut){
			isFadeOut = false;
			isFadeIn = true;
			SceneManager.LoadScene(nextScene);
		}else{
			isFadeIn = false;
		}
	}
}
