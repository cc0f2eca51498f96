/*
 * Keeps a five-slot item list of buttons, saved in PlayerPrefs under one key per slot, plus a
 * detail panel with a picture panel and a description in the device language. Item names are
 * sprite names: setItemList fills the first empty button, delItemList empties one, and Start
 * reloads saved names through setItemList. checkBtnItem moves a tapped button through select, open
 * and close, and getSelectItemName hands the selected name to other code. Ads that GameManager
 * reports as showing are hidden while the panel is open and restored by closeItemPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour {
	public GameObject ItemPanel;						// ここにはPanelをセット
	public GameObject itemBackPanel;					// ここにはPanelをセット
	public GameObject ItemImagePanel;					// ここにはPanelをセット
	public Sprite[] ItemSprite;							// 使用するスプライトの画像たち
	public GameObject[] ItemTargetPanel;				// 表示するPanelたち
	public GameObject[] ItemListButton;					// ここにはButtonをセット
	public GameObject GameObj;							// ここにはGameManagerが付随したオブジェクトをセット
	private GameManager gameManager;					// 広告表示を制御するためにゲームマネージャーを参照
	public HintManager hintManager;						// ここにはHintManagerオブジェクトをセット

	public enum btnState{								// ボタンの状態
		NO_SELECT,
		SELECT,
		ITEM_PANEL,
	}

	/// <summary>
	/// Cast to int, btn00 to btn04 are slot indices 0 to 4; noBtn means no selection and is checked
	/// before any use as an index.
	/// </summary>
	private enum selectBtn{							    // ボタンナンバー
		btn00,
		btn01,
		btn02,
		btn03,
		btn04,
		noBtn
	}

	/// <summary>
	/// Indexed in parallel with ItemListButton and strItemNum, so no more than five item buttons
	/// can be set.
	/// </summary>
	private btnState[] StateBtn = new btnState[5];  	// ボタンの状態
	private selectBtn selectBtnNum = selectBtn.noBtn;	// 選択状態のボタンナンバー
	private selectBtn[] setBtnNum = new selectBtn[] {  // ボタンナンバーを持たせる
													  selectBtn.btn00,
													  selectBtn.btn01,
													  selectBtn.btn02,
													  selectBtn.btn03,
													  selectBtn.btn04,
													  selectBtn.noBtn
												  };
	private string selectSpriteName = string.Empty;		// 選択状態のアイテムリストボタンの名前
	/// <summary>
	/// Slot i's item name is saved under key strItemNum[i]; a missing or empty value means an empty
	/// slot.
	/// </summary>
	private string[] strItemNum = new string[5] { "item0", "item1", "item2", "item3", "item4" };		// セーブに保存するアイテムの名前
	private float fadeSpeed = 0.01f;
	private GameObject selectItemPanel;					// 現在表示されているアイテムパネル
	private bool isFadeIn;								// フェイドインするかどうか
	private float alfa;									// ゲームオブジェクトの透明度

	public GameObject TextBox;							// アイテム説明用テキストボックス
	public GameObject Text;								// アイテム説明用テキスト

	/// <summary>
	/// Each flag is set only for an ad that visibleItemPanel hid, and cleared when closeItemPanel
	/// shows it again, so closing never shows an ad that was hidden beforehand.
	/// </summary>
	private bool itemAdfuri0;									// アイテムパネル表示中に広告0を隠したかどうか
	private bool itemAdfuri1;									// アイテムパネル表示中に広告1を隠したかどうか
	private bool itemAdfuri2;									// アイテムパネル表示中に広告2を隠したかどうか
	private bool itemAdfuri3;									// アイテムパネル表示中に広告3を隠したかどうか

	private void Start(){
		gameManager = GameObj.GetComponent<GameManager>();
		for(int i = 0;i < ItemListButton.Length;i++){
			ItemListButton[i].SetActive(false);
		}
		for(int i = 0;i < strItemNum.Length;i++){
			// Saved names are re-added through setItemList into the first button without a sprite,
			// so gaps close: with button 0 empty, a name saved only under item1 lands on button 0
			// and is saved as item0.
			if(PlayerPrefs.GetString(strItemNum[i],string.Empty) != string.Empty){
				string getItem  = PlayerPrefs.GetString(strItemNum[i]);
				// Deleting first leaves no stale copy under the old key when the item moves to a
				// lower slot.
				PlayerPrefs.DeleteKey(strItemNum[i]);
				setItemList(getItem);
			}
		}
	}

	/// <summary>
	/// ボタンの状態を確認し制御
	/// </summary>
	private void checkBtnItem(int btnNum) {
		// The tapped button's own state picks the step, so a second tap on it opens the detail
		// panel, while a tap on another button only moves the selection.
		switch (StateBtn[btnNum]) {
			case btnState.NO_SELECT:
				// The previous selection goes back to NO_SELECT and 0.4 alpha, so only one button
				// is in SELECT.
				if(selectBtnNum != selectBtn.noBtn){
					StateBtn[(int)selectBtnNum] = btnState.NO_SELECT;
					ItemListButton[(int)selectBtnNum].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
				}
				StateBtn[btnNum] = btnState.SELECT;
				ItemListButton[btnNum].GetComponent<Image>().color = new Color(255, 255, 255, 1);
				selectSpriteName = ItemListButton[btnNum].GetComponent<Image>().sprite.name;
				selectBtnNum = setBtnNum[btnNum];
				break;
			case btnState.SELECT:
				// closeItemPanel resets every button to NO_SELECT, so ITEM_PANEL is set only after
				// the panel is reopened.
				closeItemPanel();
				visibleItemPanel(ItemListButton[btnNum].GetComponent<Image>().sprite.name);
				StateBtn[btnNum] = btnState.ITEM_PANEL;
				break;
			case btnState.ITEM_PANEL:
				// The third tap closes the panel and clears the selected slot.
				closeItemPanel();
				StateBtn[btnNum] = btnState.NO_SELECT;
				selectBtnNum = selectBtn.noBtn;
				break;
		}
	}

	/// <summary>
	/// Parameterless click handlers, one per button, each passing its fixed slot index.
	/// </summary>
	public void pushItemBtn00(){
		checkBtnItem(0);
	}

	public void pushItemBtn01(){
		checkBtnItem(1);
	}

	public void pushItemBtn02(){
		checkBtnItem(2);
	}

	public void pushItemBtn03(){
		checkBtnItem(3);
	}

	public void pushItemBtn04(){
		checkBtnItem(4);
	}

	public void setItemList(string targetStr){
		// Fills the first slot whose Image has no sprite; for example, with slots 0 and 1 filled,
		// the item goes to slot 2.
		for(int i = 0;i < ItemListButton.Length;i++){
			if(ItemListButton[i].GetComponent<Image>().sprite == null){
				// An unknown name or a full list changes nothing; a name already listed is still
				// added to another slot.
				for(int j = 0;j < ItemSprite.Length;j++){
					if(ItemSprite[j].name == targetStr){
						Resources.UnloadUnusedAssets ();
						StateBtn[i] = btnState.NO_SELECT;
						ItemListButton[i].SetActive(true);
						ItemListButton[i].GetComponent<Image>().sprite = ItemSprite[j];
						ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
						// Saved at once so Start can reload the slot after a restart.
						PlayerPrefs.SetString(strItemNum[i],targetStr);
						PlayerPrefs.Save();
						return;
					}
				}
			}
		}
	}

	public void visibleItemPanel(string targetStr){
		ItemPanel.SetActive(true);
		itemBackPanel.SetActive(true);

		// Each of the four ad slots reported as showing is marked not showing, hidden and flagged
		// for closeItemPanel; the others are left alone.
		if(gameManager.getNowAdfuri00()){
			itemAdfuri0 = true;
			gameManager.setNowAdfuri00(false);
			// A non-Japanese system language hides the native ad; Japanese hides that slot's
			// custom-size ad.
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.hideNative();
			}else
			{
				AdfurikunUtility.instance.hideCustomSizeAd (gameManager.getAd0 ());
			}
		}
		if(gameManager.getNowAdfuri01()){
			itemAdfuri1 = true;
			gameManager.setNowAdfuri01(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.hideNative();
			}else
			{
				AdfurikunUtility.instance.hideCustomSizeAd (gameManager.getAd1 ());
			}

		}
		if(gameManager.getNowAdfuri2()){
			itemAdfuri2 = true;
			gameManager.setNowAdfuri2(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.hideNative();
			}else
			{
			AdfurikunUtility.instance.hideCustomSizeAd (gameManager.getAd2 ());
			}
		}
		if(gameManager.getNowAdfuri3()){
			itemAdfuri3 = true;
			gameManager.setNowAdfuri3(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
				gameManager.hideNative();
			}else
			{
				AdfurikunUtility.instance.hideCustomSizeAd (gameManager.getAd3 ());
			}
		}
			

		// The picture panel is the ItemTargetPanel whose GameObject name equals the item name;
		// with no match, no text box is activated here.
		for(int i = 0;i < ItemTargetPanel.Length;i++){
			if(ItemTargetPanel[i].name == targetStr){
				ItemTargetPanel[i].SetActive(true);
				selectItemPanel = ItemTargetPanel[i];
				TextBox.SetActive (true);
				// A name with no case below keeps the current text, which is empty when reached
				// from checkBtnItem because closeItemPanel runs first.
				if (Application.systemLanguage != SystemLanguage.Japanese) 
				{
					switch (targetStr) {
					case "Item_Board_00":
						Text.GetComponent<Text>().text = "Wooden board";
						break;
					case "Item_Cord_00":
						Text.GetComponent<Text>().text = "Power cord.";
						break;
					case "Item_Dogfood_00":
						Text.GetComponent<Text>().text = "Dog food.";
						break;
					case "Item_Dogfood_01":
						Text.GetComponent<Text>().text = "Dog food.";
						break;
					case "Item_ExtraItem_00":
						Text.GetComponent<Text>().text = "bell.";
						break;
					case "Item_ExtraItem_01":
						Text.GetComponent<Text>().text = "bell.";
						break;
					case "Item_ExtraItem_02":
						Text.GetComponent<Text>().text = "bell.";
						break;
					case "Item_ExtraItem_03":
						Text.GetComponent<Text>().text = "bell.";
						break;
					case "Item_ExtraItem_04":
						Text.GetComponent<Text>().text = "bell.";
						break;
					case "Item_Hammer_00":
						Text.GetComponent<Text>().text = "It is a nail hammer."; 
						break;
					case "Item_Hook_00":
						Text.GetComponent<Text>().text = "Fishing hook.";
						break;
					case "Item_KitchenKey_00":
						Text.GetComponent<Text>().text = "Somewhere on the key.";
						break;
					case "Item_LastKey_00":
						Text.GetComponent<Text>().text = "Somewhere on the key.";
						break;
					case "Item_Masu_00":
						Text.GetComponent<Text>().text = "Masu."; 
						break;
					case "Item_Match_00":
						Text.GetComponent<Text>().text = "Match.";
						break;
					case "Item_Match_01":
						Text.GetComponent<Text>().text = "Match.";
						break;
					case "Item_Oval_00":
						Text.GetComponent<Text>().text = "There is no objection.";
						break;
					case "Item_Rod_00":
						Text.GetComponent<Text>().text = "Fishing rod."; 
						break;
					case "Item_Scissors_00":
						Text.GetComponent<Text>().text = "Scissors.";
						break;
					case "Item_Sticker_00":
						Text.GetComponent<Text>().text = "Timepaper."; 
						break;
					case "Item_Sticker_01":
						Text.GetComponent<Text>().text = "Timepaper."; 
						break;
					case "Item_Sticker_02":
						Text.GetComponent<Text>().text = "Timepaper."; 
						break;
					case "Item_StringStick_00":
						Text.GetComponent<Text>().text = "It's a sticky stick.";
						break;
					case "Item_Teapot_00":
						Text.GetComponent<Text>().text = "This is a teapot."; 
						break;
					case "Item_Teapot_01":
						Text.GetComponent<Text>().text = "Teapot with tea.";
						break;
					case "Item_Toy_00":
						Text.GetComponent<Text>().text = "A cat's toy.";
						break;
					}
				} else {
					switch (targetStr) {
					case "Item_Board_00":
						Text.GetComponent<Text>().text = "木の板だ。";
						break;
					case "Item_Cord_00":
						Text.GetComponent<Text>().text = "電源コードだ。";
						break;
					case "Item_Dogfood_00":
						Text.GetComponent<Text>().text = "ドッグフードだ。";
						break;
					case "Item_Dogfood_01":
						Text.GetComponent<Text>().text = "ドッグフードだ。";
						break;
					case "Item_ExtraItem_00":
						Text.GetComponent<Text>().text = "鈴だ。";
						break;
					case "Item_ExtraItem_01":
						Text.GetComponent<Text>().text = "鈴だ。";
						break;
					case "Item_ExtraItem_02":
						Text.GetComponent<Text>().text = "鈴だ。";
						break;
					case "Item_ExtraItem_03":
						Text.GetComponent<Text>().text = "鈴だ。";
						break;
					case "Item_ExtraItem_04":
						Text.GetComponent<Text>().text = "鈴だ。";
						break;
					case "Item_Hammer_00":
						Text.GetComponent<Text>().text = "ネイルハンマーだ。"; 
						break;
					case "Item_Hook_00":
						Text.GetComponent<Text>().text = "釣り針だ。";
						break;
					case "Item_KitchenKey_00":
						Text.GetComponent<Text>().text = "どこかの鍵だ。";
						break;
					case "Item_LastKey_00":
						Text.GetComponent<Text>().text = "どこかの鍵だ。";
						break;
					case "Item_Masu_00":
						Text.GetComponent<Text>().text = "枡だ。"; 
						break;
					case "Item_Match_00":
						Text.GetComponent<Text>().text = "マッチだ。";
						break;
					case "Item_Match_01":
						Text.GetComponent<Text>().text = "マッチだ。";
						break;
					case "Item_Oval_00":
						Text.GetComponent<Text>().text = "小判だ。";
						break;
					case "Item_Rod_00":
						Text.GetComponent<Text>().text = "釣り竿だ。"; 
						break;
					case "Item_Scissors_00":
						Text.GetComponent<Text>().text = "はさみだ。";
						break;
					case "Item_Sticker_00":
						Text.GetComponent<Text>().text = "木札だ。"; 
						break;
					case "Item_Sticker_01":
						Text.GetComponent<Text>().text = "木札だ。"; 
						break;
					case "Item_Sticker_02":
						Text.GetComponent<Text>().text = "木札だ。"; 
						break;
					case "Item_StringStick_00":
						Text.GetComponent<Text>().text = "紐のついた棒だ。";
						break;
					case "Item_Teapot_00":
						Text.GetComponent<Text>().text = "急須だ。"; 
						break;
					case "Item_Teapot_01":
						Text.GetComponent<Text>().text = "お茶が入った急須だ。";
						break;
					case "Item_Toy_00":
						Text.GetComponent<Text>().text = "猫のおもちゃだ。";
						break;
				}
				}
				break;
			}
		}
	}

	public void pushCloseBtn(){
		// Plays the move sound, then closes the panel and restores any hidden ads.
		SoundManager.Instance.PlaymoveAudio();
		closeItemPanel();
	}

	public void closeItemPanel() {
		// Only flagged slots are shown again; clearing the flag first makes a repeated close do
		// nothing for that slot.
		if(itemAdfuri0){
			itemAdfuri0 = false;
			gameManager.setNowAdfuri00(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.showNative(0);
			}else
			{
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd0 ());
			}
		}
		if(itemAdfuri1){
			itemAdfuri1 = false;
			gameManager.setNowAdfuri01(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.showNative(1);
			} else
			{
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd1 ());
			}
		}
		if(itemAdfuri2){
			itemAdfuri2 = false;
			gameManager.setNowAdfuri2(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
			gameManager.showNative(2);
			}else
			{
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd2 ());
			}
		}
		if(itemAdfuri3){
			itemAdfuri3 = false;
			gameManager.setNowAdfuri3(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) 
			{
				gameManager.showNative(3);
			} else
			{
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd3 ());
			}
		}
		
		// Resets the whole detail view, hiding every target panel rather than only the one shown.
		ItemImagePanel.GetComponent<Image>().sprite = null;
		ItemPanel.SetActive(false);							// アイテムパネルを閉じる
		itemBackPanel.SetActive(false);
		Text.GetComponent<Text>().text = string.Empty;		// アイテム説明用テキストを空にする
		TextBox.SetActive(false);							// アイテム説明用テキストボックスを閉じる
		selectItemPanel = null;
		for(int i = 0;i < ItemTargetPanel.Length;i++){
			ItemTargetPanel[i].SetActive(false);
		}
		// Every button returns to NO_SELECT at 0.4 alpha and the selected name is cleared, so any
		// selection is dropped on close.
		for(int i = 0;i < ItemListButton.Length;i++){
			StateBtn[i] = btnState.NO_SELECT;
			ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
			selectSpriteName = string.Empty;
		}
	}

	public void delItemList(string targetName){
		for(int i = 0;i < ItemListButton.Length;i++){
			// Only the first slot showing this sprite name is cleared; the null check skips empty
			// slots.
			if(ItemListButton[i].GetComponent<Image>().sprite != null && ItemListButton[i].GetComponent<Image>().sprite.name == targetName){
				ItemListButton[i].SetActive(false);
				ItemListButton[i].GetComponent<Image>().sprite = null;
				ItemListButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.4f);
				// Removing the selected item also clears the selection.
				if(i == (int)selectBtnNum){
					selectSpriteName = string.Empty;
					selectBtnNum = selectBtn.noBtn;
				}
				// The key is blanked and deleted, so Start finds nothing to reload for this slot.
				PlayerPrefs.SetString(strItemNum[i],string.Empty);
				PlayerPrefs.DeleteKey(strItemNum[i]);
				break;
			}
		}
	}

	private Sprite getSprite(string tarSpriteName){
		// Returns the first sprite with this name, or null when none matches.
		Sprite returnSprite = null;
		for(int i = 0;i < ItemSprite.Length;i ++){
			if(ItemSprite[i].name == tarSpriteName){
				returnSprite = ItemSprite[i];
				break;
			}
		}
		return returnSprite;
	}

	/// <summary>
	/// 選択中のアイテム名を返す
	/// </summary>
	public string getSelectItemName(){
		// Set only by a first tap in checkBtnItem; it is empty before any selection, after
		// closeItemPanel and after the selected item is deleted.
		return selectSpriteName;
	}

	/// <summary>
	/// 順番通りに合っているか調べる
	/// </summary>
	private bool checkArrayNum(int[] checkTarArray,int[] checkAnsArray){
		// True only if each element equals the answer at the same index; for example, {1,2,3}
		// against {1,2,3} is true and {1,3,2} is false. checkAnsArray needs at least as many
		// elements, and any extra ones are ignored.
		int ansIndex = 0;
		bool sameNumCheck = true;
		foreach(int i in checkTarArray){
			if(i != checkAnsArray[ansIndex])
				sameNumCheck = false;
			ansIndex++;
		}
		return sameNumCheck;
	}

	/// <summary>
	/// セーブデータから対象のGameObjectのアクティブ制御
	/// </summary>
	private bool getBoolCheck(string strBoolName){
		// A missing key reads as 0, so only a stored 1 gives true.
		if(PlayerPrefs.GetInt(strBoolName) == 1)
			return true;
		return false;
	}

	/// <summary>
	/// セーブデータから対象のGameObjectのアクティブ制御
	/// </summary>
	private void setBoolCheck(string strBoolName,bool isTar){
		// Stores true as 1 and false as 0, the encoding the get methods read back.
		if(isTar)
			PlayerPrefs.SetInt(strBoolName,1);
		else
			PlayerPrefs.SetInt(strBoolName,0);		
	}

	/// <summary>
	/// セーブデータから対象のGameObjectのアクティブ制御
	/// </summary>
	public bool getBoolCheck1(string strBoolName){
		// Public twin of getBoolCheck with the same rule.
		if(PlayerPrefs.GetInt(strBoolName) == 1)
			return true;
		return false;
	}

	/// <summary>
	/// セーブデータから対象のGameObjectのアクティブ制御
	/// </summary>
	public void setBoolCheck1(string strBoolName,bool isTar){
		if(isTar)
			PlayerPrefs.SetInt(strBoolName,1);
		else
			PlayerPrefs.SetInt(strBoolName,0);
	}
}
