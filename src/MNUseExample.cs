/*
 * Pressing Escape opens a native rate-us dialog titled with the product name. It uses the Apple id
 * field and a store link built from the bundle identifier. Whatever the user picks, the choice is
 * logged and the app quits two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MNUseExample  : MNFeaturePreview {
	public string AppName;
	
	void Start () {
	
	}
	
	void Update () {
		// On Android, the back button arrives as KeyCode.Escape.
		if(Input.GetKeyDown(KeyCode.Escape)){
           RateDialogShow();
        }

	}


    // rate App - only for apple
    public string appleId = string.Empty;
    //  Rate App - only for android
    public string apdroidAppUrl = "market://details?id=XXXXXXXX";
   
    
    public void RateDialogShow(){

        print("RateDialogShow Function Start!");

        UpdateToStartPos();
        MobileNativeRateUs rateDialog = new MobileNativeRateUs("Like "+ Application.productName + " game?", "Please rate to support future updates!");
		rateDialog.SetAppleId( appleId);
        rateDialog.SetAndroidAppUrl( "market://details?id=" +  Application.bundleIdentifier );
   
        rateDialog.OnComplete += OnRatePopUpClose;
        rateDialog.Start();
	}

  
    /// <summary>
    /// Every result, including any that no case matches, ends in QuitGame.
    /// </summary>
    void OnRatePopUpClose(MNDialogResult result) {
        //parsing result
        switch(result) {
        case MNDialogResult.RATED:
		Debug.Log ("Rate Option pickied");
            break;
        case MNDialogResult.REMIND:
		Debug.Log ("Remind Option pickied");
            break;
        case MNDialogResult.DECLINED:
		Debug.Log ("Declined Option pickied");
            break;
        }    
        StartCoroutine(QuitGame());
    }


    public IEnumerator QuitGame(){
    	yield return new WaitForSeconds(2.0f);
    	Application.Quit();
    }

}
