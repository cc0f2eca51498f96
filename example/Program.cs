// The start: does Unity's part for the game's scripts. It lays out the game screen as the scene would hold
// it, calls Start on every behaviour, then takes the user's actions from standard input, one a line:
// "<object> <member> [argument...]", an argument a parameter. After each line one second of frames
// passes, and the screen is printed.
// At the end of input the preferences are saved, as Unity saves them on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {
	public const string PrefsFile = "playerprefs.txt";					// PlayerPrefsの保存先
	public static readonly string[] ItemNames = ("Item_Board_00 Item_Cord_00 Item_Dogfood_00 Item_Dogfood_01 "	// ItemManagerが説明するアイテム
		+ "Item_ExtraItem_00 Item_ExtraItem_01 Item_ExtraItem_02 Item_ExtraItem_03 Item_ExtraItem_04 Item_Hammer_00 Item_Hook_00 "
		+ "Item_KitchenKey_00 Item_LastKey_00 Item_Masu_00 Item_Match_00 Item_Match_01 Item_Oval_00 Item_Rod_00 Item_Scissors_00 "
		+ "Item_Sticker_00 Item_Sticker_01 Item_Sticker_02 Item_StringStick_00 Item_Teapot_00 Item_Teapot_01 Item_Toy_00").Split(' ');
	private static List<GameObject> objects = new List<GameObject>();	// 画面のオブジェクト

	public static void Main(string[] args){
		Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.LinuxPlayer;
		Application.systemLanguage = args.Length > 1 ? Enum.Parse<SystemLanguage>(args[1]) : SystemLanguage.English;
		PlayerPrefs.Load(PrefsFile);
		LayScreen();
		Console.Write(Show());
		string line;
		while((line = Console.ReadLine()) != null){
			Act(line);
			Console.Write(Show());
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Lays out the game screen in place of the last one, joins the scripts' fields and calls Start.
	/// </summary>
	public static void LayScreen(){
		foreach(GameObject old in objects)
			Object.Destroy(old);
		objects.Clear();
		ItemManager item = Make("ItemManager").AddComponent<ItemManager>();
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		GameManager game = Make("GameManager").AddComponent<GameManager>();
		FadeManager fade = Make("FadeManager").AddComponent<FadeManager>();
		Make("MysteryManager").AddComponent<MysteryManager>();
		Make("ReviewBtnObject").AddComponent<ReviewBtnObject>();
		Make("TitleBackBtnObject").AddComponent<TitleBackBtnObject>();

		item.GameObj = game.gameObject;
		item.ItemSprite = ItemNames.Select(name => new Sprite { name = name }).ToArray();
		item.ItemListButton = Enumerable.Range(0, 5).Select(i => Panel("ItemBtn0" + i, true)).ToArray();
		item.ItemPanel = Panel("ItemPanel", false);
		item.itemBackPanel = Panel("itemBackPanel", false);
		item.ItemImagePanel = Panel("ItemImagePanel", true);
		item.ItemTargetPanel = item.ItemSprite.Select(sprite => {
			GameObject panel = Panel(sprite.name, false);
			panel.GetComponent<Image>().sprite = sprite;
			return panel;
		}).ToArray();
		item.TextBox = Panel("TextBox", false);
		item.Text = Make("Text");
		item.Text.AddComponent<Text>();

		foreach(FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(sound, new AudioClip { name = field.Name });
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
		sound.slider = Make("SESlider").AddComponent<Slider>();
		sound.BgmSlider = Make("BGMSlider").AddComponent<Slider>();

		game.NativeAd = Enumerable.Range(0, 4).Select(i => Panel("NativeAd" + i, false)).ToArray();
		fade.fadeImage = Panel("FadeImage", true).GetComponent<Image>();
		fade.fadeImage.color = new Color(0, 0, 0, 0);
		Send("Start");
	}

	private static GameObject Make(string name){
		GameObject made = new GameObject(name);
		objects.Add(made);
		return made;
	}

	private static GameObject Panel(string name, bool active){
		GameObject panel = Make(name);
		panel.AddComponent<Image>();
		panel.SetActive(active);
		return panel;
	}

	public static GameObject Find(string name){
		return objects.FirstOrDefault(made => made.name == name);
	}

	/// <summary>
	/// Hands one action to the scripts, as a button's listener or a dragged slider would, then lets one
	/// second of frames pass. An empty line only lets time pass.
	/// </summary>
	public static void Act(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length > 0)
			Call(words[0], words.ElementAtOrDefault(1), words.Skip(2).ToArray());
		Time.deltaTime = 1f / 60;
		for(int frame = 0;frame < 60;frame++)
			Send("Update");
	}

	private static void Call(string objectName, string memberName, string[] arguments){
		GameObject target = Find(objectName);
		if(target == null){
			Console.WriteLine("no object " + objectName);
			return;
		}
		Func<Type, int, object> value = (type, num) => Convert.ChangeType(arguments.ElementAtOrDefault(num), type, CultureInfo.InvariantCulture);
		foreach(Component component in target.GetComponents<Component>()){
			MemberInfo member = component.GetType().GetMember(memberName ?? string.Empty).FirstOrDefault();
			try {
				if(member is MethodInfo method){
					object result = method.Invoke(component, method.GetParameters().Select((p, num) => value(p.ParameterType, num)).ToArray());
					if(method.ReturnType != typeof(void))
						Console.WriteLine(result);
					return;
				}
				if(member is FieldInfo field){
					field.SetValue(component, value(field.FieldType, 0));
					return;
				}
				if(member is PropertyInfo property){
					property.SetValue(component, value(property.PropertyType, 0));
					return;
				}
			} catch(Exception error){
				error = error.InnerException ?? error;
				Console.Error.WriteLine(error.GetType().Name + ": " + error.Message);
				return;
			}
		}
		Console.WriteLine("no member " + memberName + " on " + objectName);
	}

	private static void Send(string message){
		foreach(GameObject active in objects.Where(made => made.activeSelf).ToList())
			foreach(MonoBehaviour behaviour in active.GetComponents<MonoBehaviour>())
				behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	/// <summary>
	/// Each active object with an Image, Text or Slider, and what it shows.
	/// </summary>
	public static string Show(){
		StringBuilder screen = new StringBuilder("--\n");
		foreach(GameObject shown in objects.Where(made => made.activeSelf)){
			Image image = shown.GetComponent<Image>();
			Text text = shown.GetComponent<Text>();
			Slider slider = shown.GetComponent<Slider>();
			if(image != null)
				screen.AppendLine(shown.name + ": sprite " + (image.sprite == null ? "none" : image.sprite.name) + ", alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
			if(text != null)
				screen.AppendLine(shown.name + ": \"" + text.text + "\"");
			if(slider != null)
				screen.AppendLine(shown.name + ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
		}
		return screen.ToString();
	}
}
