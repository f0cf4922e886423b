/*
 * Drives the lift call button. An empty-hand click plays a press sound, moves progress from 22 to
 * 23, then picks a reply from progress, scene build index and whether an object named elevator
 * exists. When the lift can open, it plays the opening once, sets LiftIn1.stageNum by scene and
 * offers a LiftIn1(23) button. pushDoorText gives the door reply for liftDoor and liftOut2Touch,
 * based on liftOpen.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class liftBut : MonoBehaviour {

	/// <summary>
	/// This is an instance field, so it is false again on each scene load; it stops a second
	/// opening and chooses the pushDoorText reply.
	/// </summary>
	private bool liftOpen = false;

	void OnMouseDown () {

		if(inventory.invObjName == string.Empty || inventory.invObjName == null){
			GameObject.Find ("pushButton").GetComponent<AudioSource>().Play();
			
			// This runs before the checks below, so a click at 22 is judged as 23.
			if(MainScript.GamePorgress == 22){
				MainScript.GamePorgress = 23;
			}
			// Only the first matching branch runs. Examples in build index 21: progress 15 gives
			// text3 plus Disable; progress 30 with an elevator object gives text4; progress 70
			// without one gives text5.
			if(MainScript.GamePorgress < 22 && MainScript.GamePorgress > 8 && SceneManager.GetActiveScene().buildIndex == 21){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text3"), SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
			} else if(GameObject.Find("elevator") != null && SceneManager.GetActiveScene().buildIndex == 21){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text4"), SendMessageOptions.DontRequireReceiver);
			} else if(MainScript.GamePorgress > 66 && SceneManager.GetActiveScene().buildIndex == 21){
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text5"), SendMessageOptions.DontRequireReceiver);
			} else if (MainScript.GamePorgress > 21) {
				if(!liftOpen){
					liftOpen = true;
					GameObject.Find ("fon").GetComponent<Animation>().Play("openLift");
					GameObject.Find ("liftOpen").GetComponent<AudioSource>().Play();
					// stageNum becomes 2 in build index 7 and 1 in 21; in any other scene it is
					// left unchanged.
					if(SceneManager.GetActiveScene().buildIndex == 7){
						LiftIn1.stageNum = 2;
					} else if(SceneManager.GetActiveScene().buildIndex == 21){
						LiftIn1.stageNum = 1;
					}
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text6"), SendMessageOptions.DontRequireReceiver);
					liftOutBut();
				} else {
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text7"), SendMessageOptions.DontRequireReceiver);
				}

			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text8"), SendMessageOptions.DontRequireReceiver);
			}
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Callers find this component on the object named liftBut, so the reply uses that instance's
	/// liftOpen.
	/// </summary>
	public void pushDoorText () {
		if (liftOpen) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text9"), SendMessageOptions.DontRequireReceiver);
		} else if (!liftOpen && GameObject.Find("elevator") == null) {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text10"), SendMessageOptions.DontRequireReceiver);
		} else {
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("liftOut2_text11"), SendMessageOptions.DontRequireReceiver);
		}
	}

	public void liftOutBut(){
		object[] temp = new object[2];
		temp[0] = LocalizationManager.instance.GetLocalizedValue("liftOut2_but1");
		temp[1] = "LiftIn1(23)";
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut3", temp, SendMessageOptions.DontRequireReceiver);
	}
}
