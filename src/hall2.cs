/*
 * Sets up the hall scene on start and builds its buttons from static flags. Buttons 1 and 2 are
 * always sent. The 202 door, 203 door, lift and stoika buttons appear only when their flag is
 * exactly 1. The flags are static, so they keep their values across scene loads within a run.
 */
using UnityEngine;

public class hall2 : MonoBehaviour {
	public static int show202door = 0;
	public static int show203door = 0;
	public static int showLift = 0;
	public static int showStoika = 0;
	/// <summary>
	/// Start does not reset this counter, so the atmosCharge sound plays only on the first hall
	/// start of a run; after that the counter stays at 1.
	/// </summary>
	public static int atmosCharge = 0;
	// Use this for initialization
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		if (atmosCharge == 0) {
			atmosCharge++;
			GameObject.Find ("atmosCharge").GetComponent<AudioSource> ().Play ();
		}
		showBut ();
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check");
	}
	
	/// <summary>
	/// Public. Each call resets the panel text to hall2_text1 and sends again every button the
	/// flags allow.
	/// </summary>
	public void showBut () {
		object[] but1 = new object[2];
		object[] but2 = new object[2];
		but1 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but1");
		but2[0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but6");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("hall2_text1"));
		but1 [1] = "201(1)";
		but2[1] = "LadderOut2(8)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", but1);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", but2);
		if (show202door == 1) {
			object[] but3 = new object[2];
			but3[0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but2");
			but3 [1] = "202(2)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", but3);
		}
		if (show203door == 1) {
			object[] but5 = new object[2];
			but5 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but3");
			but5 [1] = "203(3)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", but5);
		}
		if (showLift == 1) {
			object[] but6 = new object[2];
			but6 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but4");
			but6 [1] = "Lift2(7)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut6", but6);
		}
		// Slot numbers do not follow the label keys: hall2_but5 goes to showBut4 and hall2_but3
		// goes to showBut5.
		if (showStoika == 1) {
			object[] but4 = new object[2];
			but4 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but5");
			but4 [1] = "StoikaOut2(5)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", but4);
		}
	}
}
