// Drives the first commit's scripts on the screen that the start lays out, as the start joins them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state in Program, PlayerPrefs, Console and GameObject.live, which is why
/// parallel runs are turned off above. Each test lays a fresh screen with Program.LayScreen, and
/// that call destroys the previous test's objects first.
/// </summary>
public class GameTests {
	private StringWriter printed = new StringWriter();		// スタンドインが出力したもの

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. It captures
	/// console output afresh and removes the slot and volume keys, because PlayerPrefs keeps its
	/// dictionary in a static field. Other keys, such as BonusGame or the review keys, stay set
	/// from earlier tests.
	/// </summary>
	public GameTests(){
		Console.SetOut(printed);
		foreach(string key in new[] { "item0", "item1", "item2", "item3", "item4", "SEVol", "BGMVol" })
			PlayerPrefs.DeleteKey(key);
	}

	/// <summary>
	/// Platform and language must be set before LayScreen, because LayScreen calls Start and
	/// GameManager.Start reads systemLanguage there. Changing them afterwards would not redo that
	/// choice.
	/// </summary>
	private ItemManager Lay(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, SystemLanguage language = SystemLanguage.English){
		Application.platform = platform;
		Application.systemLanguage = language;
		Program.LayScreen();
		return Get<ItemManager>("ItemManager");
	}

	/// <summary>
	/// Program.Find returns the first object with that name. A wrong name gives null, and the
	/// GetComponent call then throws NullReferenceException.
	/// </summary>
	private static T Get<T>(string name){
		return Program.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The slot buttons are named ItemBtn00 to ItemBtn04, so num runs from 0 to 4.
	/// </summary>
	private static Image Slot(int num){
		return Get<Image>("ItemBtn0" + num);
	}

	[Fact]
	public void StartShowsTheTappedItemsCloseUpWithItsCaption(){
		Lay();
		// These lines go through Program.Act, the same text path as standard input, so each one
		// also runs 60 Update frames. The two taps on slot 1 are expected to select the hammer and
		// then open its close-up.
		foreach(string line in new[] { "ItemManager setItemList Item_Board_00", "ItemManager setItemList Item_Hammer_00", "ItemManager pushItemBtn01", "ItemManager pushItemBtn01" })
			Program.Act(line);
		string screen = Program.Show();
		Assert.Contains("Item_Hammer_00: sprite Item_Hammer_00, alpha 1", screen);
		Assert.Contains("Text: \"It is a nail hammer.\"", screen);
		// Only the tapped item's close-up panel is expected to be active; the board's panel stays
		// hidden.
		Assert.DoesNotContain("Item_Board_00: sprite Item_Board_00, alpha 1", screen);
	}

	[Fact]
	public void StartRestoresSavedItemsIntoTheFirstSlot(){
		// This is set before Lay so that Start sees an item under item1 while item0 is empty. The
		// item is expected to move into slot 0, and item1 to be removed.
		PlayerPrefs.SetString("item1", "Item_Rod_00");
		Lay();
		Assert.Equal("Item_Rod_00", Slot(0).sprite.name);
		Assert.Equal("Item_Rod_00", PlayerPrefs.GetString("item0"));
		// The default "gone" comes back only when the key is absent, so this checks that the key
		// was deleted, not just emptied.
		Assert.Equal("gone", PlayerPrefs.GetString("item1", "gone"));
	}

	[Fact]
	public void SetItemListFillsTheFirstEmptySlotOnly(){
		ItemManager item = Lay();
		item.setItemList("Item_Board_00");
		Assert.True(Slot(0).gameObject.activeSelf);
		// Alpha 0.4 is the unselected look; the next test expects a selected slot at 1.
		Assert.Equal(0.4f, Slot(0).color.a);
		Assert.Equal("Item_Board_00", PlayerPrefs.GetString("item0"));
		// A name not in ItemNames is expected to fill no slot, so slot 1 keeps a null sprite.
		item.setItemList("Item_Unknown_00");
		Assert.Null(Slot(1).sprite);
		// Five names arrive for four free slots, so the last one, Item_Toy_00, is expected to be
		// dropped.
		foreach(string name in new[] { "Item_Cord_00", "Item_Hook_00", "Item_Masu_00", "Item_Rod_00", "Item_Toy_00" })
			item.setItemList(name);
		Assert.Equal(new[] { "Item_Board_00", "Item_Cord_00", "Item_Hook_00", "Item_Masu_00", "Item_Rod_00" }, Enumerable.Range(0, 5).Select(i => Slot(i).sprite.name));
	}

	[Fact]
	public void TappingASlotSelectsItThenOpensThenClosesItsCloseUp(){
		ItemManager item = Lay();
		item.setItemList("Item_Board_00");
		item.setItemList("Item_Hammer_00");
		// The expected sequence: a first tap on a slot selects it, and a tap on another slot moves
		// the selection. A second tap on the selected slot opens its close-up, a third closes it
		// and clears the selection, and a fourth selects it again.
		item.pushItemBtn00();
		Assert.Equal(1f, Slot(0).color.a);
		item.pushItemBtn01();
		Assert.Equal(0.4f, Slot(0).color.a);
		Assert.Equal(1f, Slot(1).color.a);
		Assert.Equal("Item_Hammer_00", item.getSelectItemName());
		item.pushItemBtn01();
		Assert.True(Program.Find("Item_Hammer_00").activeSelf);
		Assert.True(item.ItemPanel.activeSelf);
		item.pushItemBtn01();
		Assert.False(Program.Find("Item_Hammer_00").activeSelf);
		Assert.Equal(string.Empty, item.getSelectItemName());
		item.pushItemBtn01();
		Assert.Equal("Item_Hammer_00", item.getSelectItemName());
	}

	[Theory]
	[InlineData(SystemLanguage.English, "It is a nail hammer.")]
	[InlineData(SystemLanguage.Japanese, "ネイルハンマーだ。")]
	public void CloseUpShowsTheCaptionAndHidesTheShownAd(SystemLanguage language, string caption){
		ItemManager item = Lay(language: language);
		GameManager game = Get<GameManager>("GameManager");
		// GameManager.Start shows the native ad view for English and prints a custom-size ad for
		// Japanese.
		Assert.Equal(language == SystemLanguage.English, Program.Find("NativeAd0").activeSelf);
		Assert.Equal(language == SystemLanguage.Japanese, printed.ToString().Contains("showCustomSizeAd 0"));
		// This opens the close-up directly, without selecting a slot first.
		item.visibleItemPanel("Item_Hammer_00");
		Assert.True(Program.Find("Item_Hammer_00").activeSelf);
		Assert.True(item.TextBox.activeSelf);
		Assert.Equal(caption, Get<Text>("Text").text);
		// The close-up is expected to clear slot 0's shown-now flag and hide whichever ad was
		// showing.
		Assert.False(game.getNowAdfuri00());
		Assert.False(Program.Find("NativeAd0").activeSelf);
		Assert.Equal(language == SystemLanguage.Japanese, printed.ToString().Contains("hideCustomSizeAd 0"));
	}

	[Theory]
	[InlineData(SystemLanguage.English)]
	[InlineData(SystemLanguage.Japanese)]
	public void PushCloseBtnRestoresOnlyTheHiddenAdsOnce(SystemLanguage language){
		ItemManager item = Lay(language: language);
		GameManager game = Get<GameManager>("GameManager");
		item.setItemList("Item_Board_00");
		item.pushItemBtn00();
		item.visibleItemPanel("Item_Board_00");
		// Clearing the captured output means the checks below see only what pushCloseBtn printed.
		printed.GetStringBuilder().Clear();
		item.pushCloseBtn();
		Assert.Contains("Play moveAudio", printed.ToString());
		// Only slot 0's ad was showing, so only it is expected back; slot 1 stays off in both
		// languages.
		Assert.True(game.getNowAdfuri00());
		Assert.False(game.getNowAdfuri01());
		Assert.Equal(language == SystemLanguage.English, Program.Find("NativeAd0").activeSelf);
		Assert.False(Program.Find("NativeAd1").activeSelf);
		Assert.Equal(language == SystemLanguage.Japanese, printed.ToString().Contains("showCustomSizeAd 0"));
		Assert.DoesNotContain("showCustomSizeAd 1", printed.ToString());
		Assert.Equal(string.Empty, Get<Text>("Text").text);
		Assert.Equal(string.Empty, item.getSelectItemName());
		Assert.Equal(0.4f, Slot(0).color.a);
		// The native views are hidden by hand while the flag is already back on. A second close is
		// then expected to show nothing, so ads are restored once per close-up.
		game.hideNative();
		printed.GetStringBuilder().Clear();
		item.pushCloseBtn();
		Assert.False(Program.Find("NativeAd0").activeSelf);
		Assert.DoesNotContain("showCustomSizeAd", printed.ToString());
	}

	[Fact]
	public void DelItemListEmptiesTheSlotAndClearsOnlyItsOwnSelection(){
		ItemManager item = Lay();
		item.setItemList("Item_Board_00");
		item.setItemList("Item_Hammer_00");
		// Slot 1 is selected so that deleting the board from slot 0 can be checked to leave this
		// selection alone.
		item.pushItemBtn01();
		item.delItemList("Item_Board_00");
		Assert.Null(Slot(0).sprite);
		Assert.False(Slot(0).gameObject.activeSelf);
		Assert.Equal("gone", PlayerPrefs.GetString("item0", "gone"));
		Assert.Equal("Item_Hammer_00", item.getSelectItemName());
		item.delItemList("Item_Hammer_00");
		Assert.Equal(string.Empty, item.getSelectItemName());
	}

	[Fact]
	public void BoolCheckReadsTrueOnlyForASavedTrue(){
		ItemManager item = Lay();
		// The key is removed in case an earlier test set it, since an unset key must read false.
		PlayerPrefs.DeleteKey("NeverSet");
		item.setBoolCheck1("Flag", true);
		Assert.True(item.getBoolCheck1("Flag"));
		item.setBoolCheck1("Flag", false);
		Assert.False(item.getBoolCheck1("Flag"));
		Assert.False(item.getBoolCheck1("NeverSet"));
	}

	[Fact]
	public void MysteryChecksMatchTheExactItemName(){
		Lay();
		Assert.True(MysteryManager.Instance.isZoom_Door_00("Item_DoorKey_00"));
		// The lower-case name must fail, so matching is expected to be exact and case-sensitive.
		Assert.False(MysteryManager.Instance.isZoom_Door_00("item_doorkey_00"));
		Assert.False(MysteryManager.Instance.isZoom_Door_00("Item_Mugcup_01"));
		Assert.True(MysteryManager.Instance.isZoom_Machine_00_Shine("Item_Mugcup_01"));
		Assert.False(MysteryManager.Instance.isZoom_Machine_00_Shine("Item_DoorKey_00"));
	}

	[Fact]
	public void VolumesComeBackAndFollowTheSliders(){
		// Only SEVol is saved here, because the constructor deleted BGMVol. The music slider is
		// therefore expected at the default 0.5.
		PlayerPrefs.SetFloat("SEVol", 0.2f);
		Lay();
		SoundManager sound = SoundManager.Instance;
		Assert.Equal(0.2f, Get<Slider>("SESlider").value);
		Assert.Equal(0.2f, sound.audioSource.volume);
		Assert.Equal(0.5f, Get<Slider>("BGMSlider").value);
		Assert.Equal(0.5f, sound.bgmSource.volume);
		// Act sets the Slider's public value field by reflection. The Slider has no change event,
		// so only the 60 Update frames that Act runs afterwards can pass the new value to the
		// volume and to PlayerPrefs.
		Program.Act("SESlider value 0.9");
		Program.Act("BGMSlider value 0.7");
		Assert.Equal(0.9f, sound.audioSource.volume);
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("SEVol"));
		Assert.Equal(0.7f, sound.bgmSource.volume);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("BGMVol"));
	}

	[Fact]
	public void EffectsShareTheEffectsSourceAndLeaveTheMusic(){
		Lay();
		SoundManager sound = SoundManager.Instance;
		sound.PlayFire();
		sound.PlayCatCry();
		// Both effects play on audioSource, so the later clip replaces the earlier one; the first
		// play shows up only in the printed output.
		Assert.Equal("CatCry", sound.audioSource.clip.name);
		Assert.True(sound.audioSource.isPlaying);
		Assert.Contains("Play Fire", printed.ToString());
		sound.StopAudioSE();
		Assert.False(sound.audioSource.isPlaying);
		Assert.Null(sound.bgmSource.clip);
		Assert.False(sound.bgmSource.isPlaying);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "OpenURL https://review.example/android")]
	[InlineData(RuntimePlatform.IPhonePlayer, "OpenURL https://review.example/ios")]
	[InlineData(RuntimePlatform.LinuxPlayer, null)]
	public void ReviewOpensThisPlatformsAddress(RuntimePlatform platform, string opened){
		PlayerPrefs.SetString("Android_Review", "https://review.example/android");
		PlayerPrefs.SetString("iOS_Review", "https://review.example/ios");
		Lay(platform);
		Program.Act("ReviewBtnObject goReviewBtn");
		Assert.Contains("Play decisionAudio", printed.ToString());
		// SingleOrDefault throws if more than one address was opened. On LinuxPlayer no address is
		// opened, which gives null.
		Assert.Equal(opened, printed.ToString().Split(Environment.NewLine).SingleOrDefault(line => line.StartsWith("OpenURL")));
	}

	[Fact]
	public void TitleLoadsOnlyAfterTheFadeToBlackThenClears(){
		Lay();
		Image fade = Get<Image>("FadeImage");
		Program.Act("TitleBackBtnObject pushTitleBackBtn");
		Assert.Contains("Play decisionAudio", printed.ToString());
		Assert.DoesNotContain("LoadScene", printed.ToString());
		// After Act's one second, alpha equals 1 / interval, so a value between 0.5 and 0.7 means
		// an interval of about 1.43 to 2 seconds. No scene has loaded yet.
		Assert.InRange(fade.color.a, 0.5f, 0.7f);
		Program.Act("");
		// In the second second, time passes interval and rate reaches 1. The scene then loads and
		// time restarts at 0 for the fade back.
		Assert.Contains("LoadScene TitleScene", printed.ToString());
		Program.Act("");
		// In the third second, alpha is 1 - time / interval, which stays above zero while time is
		// under interval.
		Assert.InRange(fade.color.a, 0.01f, 1f);
		Program.Act("");
		// In the fourth second, rate reaches 1, so alpha is set to exactly 0 and isFadeIn turns
		// off.
		Assert.Equal(0f, fade.color.a);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, true)]
	[InlineData(RuntimePlatform.IPhonePlayer, true)]
	[InlineData(RuntimePlatform.LinuxPlayer, false)]
	public void OtherAppsOpensOnPhonesAndLineEverywhere(RuntimePlatform platform, bool opensOtherApps){
		Lay(platform);
		Program.Act("TitleBackBtnObject goOtherApp");
		// The other-apps page is expected only on Android and iPhone, while the LINE address opens
		// on every platform.
		Assert.Equal(opensOtherApps, printed.ToString().Contains("OpenURL http://otherapps.example/?page_id=1775"));
		Program.Act("TitleBackBtnObject goLineBtn");
		Assert.Contains("OpenURL https://line.me/R/ti/p/%40sampleaccount", printed.ToString());
	}

	[Fact]
	public void BonusSavesItsFlagAndLoadsTheGameAfterTheFade(){
		// Starting from 0 lets the check see the button write 1. LoadScene is expected within the
		// single second of frames that Act runs.
		PlayerPrefs.SetInt("BonusGame", 0);
		Lay();
		Program.Act("TitleBackBtnObject goBonusBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("BonusGame"));
		Assert.Contains("LoadScene GameScene", printed.ToString());
	}
}
