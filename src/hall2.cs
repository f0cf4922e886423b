using UnityEngine;

/// <summary>
/// Hallway scene. Each static flag must equal exactly 1 for its door button to appear.
/// </summary>
public class hall2 : MonoBehaviour {
	public static int show202door = 0;
	public static int show203door = 0;
	public static int showLift = 0;
	public static int showStoika = 0;
	public static int atmosCharge = 0;
	// Use this for initialization
	void Start () {
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		// atmosCharge is static and incremented once, so this sound plays only on the first
		// hallway entry per run.
		if (atmosCharge == 0) {
			atmosCharge++;
			GameObject.Find ("atmosCharge").GetComponent<AudioSource> ().Play ();
		}
		showBut ();
		GameObject.FindWithTag ("FonSound").BroadcastMessage("Check");
	}
	
	public void showBut () {
		object[] _t = new object[2];
		object[] _t1 = new object[2];
		_t [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but1");
		_t1[0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but6");
		GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("hall2_text1"));
		_t [1] = "201(1)";
		_t1[1] = "LadderOut2(8)";
		// Slots are fixed: 1 is room 201, 2 the ladder, 3 room 202, 5 room 203, 6 the lift, 4 the
		// stoika.
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", _t);
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", _t1);
		if (show202door == 1) {
			object[] _t2 = new object[2];
			_t2[0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but2");
			_t2 [1] = "202(2)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", _t2);
		}
		if (show203door == 1) {
			object[] _t4 = new object[2];
			_t4 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but3");
			_t4 [1] = "203(3)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", _t4);
		}
		if (showLift == 1) {
			object[] _t4 = new object[2];
			_t4 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but4");
			_t4 [1] = "Lift2(7)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut6", _t4);
		}
		if (showStoika == 1) {
			object[] _t3 = new object[2];
			_t3 [0] = LocalizationManager.instance.GetLocalizedValue ("hall2_but5");
			_t3 [1] = "StoikaOut2(5)";
			GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut4", _t3);
		}
	}
}
