// Stand-in for the ADFURIKUN ad SDK: no ad network is called; the ads it would show or hide are printed.
using System;

public class AdfurikunUtility {
	public static AdfurikunUtility instance = new AdfurikunUtility();

	public void showCustomSizeAd(int adNum){
		Console.WriteLine("showCustomSizeAd " + adNum);
	}

	public void hideCustomSizeAd(int adNum){
		Console.WriteLine("hideCustomSizeAd " + adNum);
	}
}
