using UnityEngine;

/// <summary>
/// The game screen's ads: four slots, each with a shown-now flag and an ADFURIKUN custom-size ad number.
/// Non-Japanese devices show the native ad views instead, the same split ItemManager uses.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject[] NativeAd;						// ネイティブ広告のビューをセット
	public int[] AdNum = new int[] { 0, 1, 2, 3 };		// アドフリくんのカスタムサイズ広告番号
	private bool[] nowAdfuri = new bool[4];				// 広告を表示中かどうか

	void Start(){
		setNowAdfuri00(true);
		if (Application.systemLanguage != SystemLanguage.Japanese) {
			showNative(0);
		} else {
			AdfurikunUtility.instance.showCustomSizeAd(getAd0());
		}
	}

	public void showNative(int num){
		NativeAd[num].SetActive(true);
	}

	public void hideNative(){
		for(int i = 0;i < NativeAd.Length;i++){
			NativeAd[i].SetActive(false);
		}
	}

	public bool getNowAdfuri00(){
		return nowAdfuri[0];
	}

	public void setNowAdfuri00(bool isNow){
		nowAdfuri[0] = isNow;
	}

	public bool getNowAdfuri01(){
		return nowAdfuri[1];
	}

	public void setNowAdfuri01(bool isNow){
		nowAdfuri[1] = isNow;
	}

	public bool getNowAdfuri2(){
		return nowAdfuri[2];
	}

	public void setNowAdfuri2(bool isNow){
		nowAdfuri[2] = isNow;
	}

	public bool getNowAdfuri3(){
		return nowAdfuri[3];
	}

	public void setNowAdfuri3(bool isNow){
		nowAdfuri[3] = isNow;
	}

	public int getAd0(){
		return AdNum[0];
	}

	public int getAd1(){
		return AdNum[1];
	}

	public int getAd2(){
		return AdNum[2];
	}

	public int getAd3(){
		return AdNum[3];
	}
}
