// Stand-in for the native popup plugin, a device dialog (not rebuilt): the rate dialog asks on the console.
using System;
using UnityEngine;

public enum MNDialogResult { RATED, REMIND, DECLINED }

public class MNFeaturePreview : MonoBehaviour {
	// Lays out the plugin's preview buttons; there are none here.
	public void UpdateToStartPos (){ }
}

public class MobileNativeRateUs {
	string question, androidAppUrl;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs (string title, string message){
		question = title + "\n" + message + "\n[rate / remind / decline]";
	}

	// For the iOS store, which this stand-in never opens.
	public void SetAppleId (string appleId){ }

	public void SetAndroidAppUrl (string url){ androidAppUrl = url; }

	// Anything but rate or remind, or no answer, counts as declined, as closing the dialog does.
	public void Start (){
		Console.WriteLine (question);
		var answer = Console.ReadLine ()?.Trim ().ToLower ();
		var result = answer == "rate" ? MNDialogResult.RATED : answer == "remind" ? MNDialogResult.REMIND : MNDialogResult.DECLINED;
		if (result == MNDialogResult.RATED) Console.WriteLine ("Opening " + androidAppUrl);
		OnComplete (result);
	}
}
