/*
 * Plays sound effects through one shared AudioSource and keeps effect and BGM volumes in step with
 * two sliders, saving each change to PlayerPrefs. Other code reaches it through the lazily found
 * Instance and calls one Play method per sound; each assigns its clip to audioSource and restarts
 * it. Start loads the saved volumes into the sliders, and Update then polls the sliders every
 * frame.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {		// 音管理
	public Slider slider;						// 効果音ボリューム調整用スライダー
	public Slider BgmSlider;						// BGMボリューム調整用スライダー
	/// <summary>
	/// level and bgmlevel hold the last slider values applied, so Update can detect a change by
	/// comparison.
	/// </summary>
	private float level;						// スライダーの値
	private float bgmlevel;						// スライダーの値
	private static SoundManager instance;		
	public static SoundManager Instance {
		get {
			// Found with FindObjectOfType on first access and cached; with no SoundManager in the
			// scene an error is logged and null is returned, so a caller's Play call then throws.
			if (instance == null) {
				instance = (SoundManager)FindObjectOfType (typeof(SoundManager));
				if (instance == null) {
					Debug.LogError ("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}

	public AudioSource audioSource;				// 再生ソース
	public AudioSource bgmSource;				// 再生ソース
	public AudioClip decisionAudio;				// 決定音
	public AudioClip getItemAudio;				// アイテム追加
	public AudioClip donotOpenDoorAudio;		// ドア音1（開かないとき）
	public AudioClip coverOpenAudio;			// カバー音
	public AudioClip knobAudio;					// ツマミ音（坊主）
	public AudioClip putCupAudio;				// 置く音（カップ）
	public AudioClip pushButtonAudio;			// ボタン音（坊主）
	public AudioClip openDoorAudio;				// ドア開く音
	public AudioClip moveAudio;					// 動く音（アイテムマネージャの右上のバツボタン）
	public AudioClip switchOn;					// スイッチ音
	public AudioClip KeyOpen;					// 鍵が開く音
	public AudioClip GetBoneDog;					// 犬が骨を受け取る音
	public AudioClip TapDog;					// 犬をタップした音
	public AudioClip CoinInsert;					// コイン投入音
	public AudioClip WrenchRotate;					// レンチ回転音
	public AudioClip Roasting;					// 焼く音
	public AudioClip hikidoOpen;					// 引き戸が開く音
	public AudioClip CatCry;					// 猫の鳴き声
	public AudioClip StickerOn;					// 貼る音
	public AudioClip Scissors;					// はさみ音
	public AudioClip hikidoOpen2;					// 引き戸が開く音2
	public AudioClip putHummer;					// ハンマーで打つ音
	public AudioClip StoneBreak;					// 石が割れる音
	public AudioClip WarterDrop;					// 水滴音
	public AudioClip WoodPut;					// 木の板をはめる音
	public AudioClip Fire;					// 火の音
	public AudioClip OyuSosogu;					// お湯を注ぐ音
	public AudioClip putMasu;					// 枡を置く音
	public AudioClip Shishiodoshi;					// ししおどし音

	void Start(){
		// Without a saved value each volume defaults to 0.5; level and bgmlevel take the loaded
		// values so Update does not treat them as a change and save them again.
		slider.value = PlayerPrefs.GetFloat ("SEVol",0.5f);
		level = slider.value;
		audioSource.volume = slider.value;
		BgmSlider.value = PlayerPrefs.GetFloat ("BGMVol",0.5f);
		bgmlevel = BgmSlider.value;
		bgmSource.volume = BgmSlider.value;
	}

	void Update()
	{
		// A volume is written to PlayerPrefs only on the frame its slider differs from the last
		// applied value; for example, moving the effect slider from 0.5 to 0.8 sets
		// audioSource.volume to 0.8 and saves SEVol as 0.8.
		if( slider.value != level ){ // スライダーの値が変わったら、
			level = slider.value;		// levelの値を更新
			audioSource.volume = slider.value;
			PlayerPrefs.SetFloat ("SEVol",audioSource.volume);
		}
		// The BGM slider follows the same rule with bgmSource and key BGMVol; bgmSource's clip is
		// never changed here.
		if( BgmSlider.value != bgmlevel ){ // スライダーの値が変わったら、
			bgmlevel = BgmSlider.value;		// levelの値を更新
			bgmSource.volume = BgmSlider.value;
			PlayerPrefs.SetFloat ("BGMVol",bgmSource.volume);
		}
	}

	/// <summary>
	/// 効果音を停止する
	/// </summary>
	public void StopAudioSE(){
		// Stops whatever effect audioSource is playing; bgmSource keeps playing.
		audioSource.Stop ();
	}
	/// <summary>
	/// Every Play method shares audioSource, so starting one effect cuts off any effect still
	/// playing.
	/// </summary>
	public void PlayShishiodoshi(){									// ししおどし音
		audioSource.clip = Shishiodoshi;
		audioSource.Play ();
	}
	public void PlayputMasu(){									// マス置く
		audioSource.clip = putMasu;
		audioSource.Play ();
	}
	public void PlayOyuSosogu(){									//お湯注ぐ
		audioSource.clip = OyuSosogu;
		audioSource.Play ();
	}
	public void PlayFire(){										//火
		audioSource.clip = Fire;
		audioSource.Play ();
	}
	public void PlayWoodPut(){									// 木の板はめる
		audioSource.clip = WoodPut;
		audioSource.Play ();
	}
	public void PlayWarterDrop(){									// 水滴
		audioSource.clip = WarterDrop;
		audioSource.Play ();
	}
	public void PlayStoneBreak(){									//石
		audioSource.clip = StoneBreak;
		audioSource.Play ();
	}
	public void PlayputHummer(){									//石打つ
		audioSource.clip = putHummer;
		audioSource.Play ();
	}
	public void PlayhikidoOpen2(){									//ひきだし
		audioSource.clip = hikidoOpen2;
		audioSource.Play ();
	}
	public void PlayScissors(){									//はさみ
		audioSource.clip = Scissors;
		audioSource.Play ();
	}
	public void PlayStickerOn(){									//貼る
		audioSource.clip = StickerOn;
		audioSource.Play ();
	}
	public void PlayCatCry(){									//猫の鳴き声
		audioSource.clip = CatCry;
		audioSource.Play ();
	}
	public void PlayhikidoOpen(){									//ひきだし
		audioSource.clip = hikidoOpen;
		audioSource.Play ();
	}
	public void PlayRoasting(){									//おもち焼き
		audioSource.clip = Roasting;
		audioSource.Play ();
	}
	public void PlayWrenchRotate(){								// レンチ回転２
		audioSource.clip = WrenchRotate;
		audioSource.Play ();
	}
	public void PlayCoinInsert(){								// コイン投入
		audioSource.clip = CoinInsert;
		audioSource.Play ();
	}
	public void PlayGetTapDog(){								// 犬をタップ
		audioSource.clip = TapDog;
		audioSource.Play ();
	}
	public void PlayGetBoneDog(){								// 犬が骨を受け取る
		audioSource.clip = GetBoneDog;
		audioSource.Play ();
	}
	public void PlayKeyOpen(){									//開いたときの音
		audioSource.clip = KeyOpen;
		audioSource.Play ();
	}
	public void PlaySwitchOn(){									//スイッチ音
		audioSource.clip = switchOn;
		audioSource.Play ();
	}
	public void PlaymoveAudio(){									//動いた時の音（アイテムマネージャーのいて動かす時）
		audioSource.clip = moveAudio;
		audioSource.Play ();
	}
	public void PlayDecisionAudio(){							// 決定音
		audioSource.clip = decisionAudio;
		audioSource.Play ();
	}
	public void PlayGetItemAudio(){								// アイテム追加
		audioSource.clip = getItemAudio;
		audioSource.Play ();
	}
	public void PlayDoNotOpenAudio(){							// ドア音1(開かないとき）
		audioSource.clip = donotOpenDoorAudio;
		audioSource.Play ();
	}
	public void PlayKnobAudio(){								// ツマミ音（坊主）
		audioSource.clip = knobAudio;
		audioSource.Play ();
	}
	public void PlayCoverOpenAudio(){							// カバー音
		audioSource.clip = coverOpenAudio;
		audioSource.Play ();
	}
	public void PlayPutCupAudio(){								// 置く音（カップ）
		audioSource.clip = putCupAudio;
		audioSource.Play ();
	}
	public void PlayPushButtonAudio(){							// ボタン音（坊主）
		audioSource.clip = pushButtonAudio;
		audioSource.Play ();
	}
	/// <summary>
	/// The door-opening effect, played like the others through the shared audioSource.
	/// </summary>
	public void PlayOpenDoorAudio(){
		audioSource.clip = openDoorAudio;
		audioSource.Play ();
	}
}
