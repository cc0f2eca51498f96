/*
 * Lazily found singleton whose checks tell whether an item name is the one a zoom target accepts;
 * each is true only for an exact, case-sensitive match.
 */
using UnityEngine.UI;
using UnityEngine;

public class MysteryManager : MonoBehaviour {
	private static MysteryManager instance;
	public static MysteryManager Instance {
		get {
			if (instance == null) {
				instance = (MysteryManager)FindObjectOfType (typeof(MysteryManager));
				if (instance == null) {
					Debug.LogError ("MysteryManager Instance Error");
				}
			}
			return instance;
		}
	}

	public bool isZoom_Door_00 (string itemName){
		return itemName == "Item_DoorKey_00";
	}

	public bool isZoom_Machine_00_Shine (string itemName){
		return itemName == "Item_Mugcup_01";
	}
}
