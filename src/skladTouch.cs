/*
 * Handles clicks on every hotspot of the storage room, because one OnMouseDown serves many objects
 * and branches on the clicked object's name. Almost every branch first checks that no inventory
 * item is selected (inventory.invObjName empty or null); otherwise it broadcasts bedItem instead.
 * Close-ups for the box, the safe and the gas can disable the room's hotspots through Sklad.colOff
 * and restore them through colOn when closed. Progress goes into Sklad's static fields: the
 * box-opened flag, the taken gas, and the safe dial. The dial is a four-turn combination tracked
 * by Sklad.lockTrue and Sklad.openLock.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;

public class skladTouch : MonoBehaviour {

	void OnMouseDown () {
		
		if(gameObject.name == "box")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("closeBox").GetComponent<PolygonCollider2D> ().enabled = true;
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				// On the first visit, only the openBox collider is enabled so the player must
				// click again to open it. Once opened, the open box, the worms and the 10 second
				// hand timer appear immediately.
				if (Sklad.openSkladBox == 0) {
					GameObject.Find ("openBox").GetComponent<PolygonCollider2D> ().enabled = true;
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text3"), SendMessageOptions.DontRequireReceiver);
					
				} else {
					GameObject.Find ("openBox").GetComponent<SpriteRenderer> ().enabled = true;
					showWorms ();
					GameObject.Find("Script").BroadcastMessage("showHand", SendMessageOptions.DontRequireReceiver);
				}
				// Broadcast after the close-up is set up, so the room hotspots behind it stop
				// taking clicks until closeBox calls colOn.
				GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
			} 
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "openBox")
        {
            // Sets the box flag so later visits skip this step, and starts the same 10 second
            // showHand timer as a revisit does.
            GetComponent<SpriteRenderer>().enabled = true;
			GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.Find ("scare").GetComponent<AudioSource>().Play();
			Sklad.openSkladBox = 1;
			GameObject.Find("Script").BroadcastMessage("showHand", SendMessageOptions.DontRequireReceiver);
			showWorms ();

		}
		else if(gameObject.name == "closeBox")
		{
			// Closing the box undoes the close-up. stopCor is sent so the pending hand timer does
			// not fire after leaving, mainText restores the room hint, and colOn re-enables the
			// hotspots before the controls return.
			Analytics.CustomEvent("act7OpenSkladBox");
			GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.Find("box").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("openBox").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("openBox").GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.Find("Script").BroadcastMessage("stopCor", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("Script").BroadcastMessage("mainText", SendMessageOptions.DontRequireReceiver);
			hideWorms();
			GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("ShowControls", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 4, SendMessageOptions.DontRequireReceiver);
		}
		else if(gameObject.name == "gas")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
			{
				// sortingOrder 30 marks the can as already shown up close, so the first click
				// presents it and the second takes it.
				if (GetComponent<SpriteRenderer>().sortingOrder != 30)
				{
					// colOff, broadcast below, also disables this can's collider because gasoline
					// is still 0. wait3 re-enables it one second later so the second click can
					// land.
					StartCoroutine("wait3");
					GetComponent<Animation>().Play("showGas");
					GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					// Setting gasoline before colOn makes colOn skip this object, which Destroy
					// removes. Start also destroys the can on later visits. The new entry gets id
					// Count+1, so with two items already held it is 3. AddItem receives the name
					// of that last entry, ic_gas.
					Sklad.gasoline = 1;
					Analytics.CustomEvent("act7TakeGas");
					inventory.invList.Add (new invBase(inventory.invList.Count + 1, "ic_gas"));
					GameObject.FindWithTag("inv").BroadcastMessage("AddItem", inventory.invList[inventory.invList.Count-1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
                    GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text4"), SendMessageOptions.DontRequireReceiver);
                    Destroy(gameObject);
				}
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "polki1")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) 
            {                    
                GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("sklad_text5"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "window")
		{
			// Clicks on the window are ignored entirely while inventory.invShow is not 0.
			if(inventory.invShow == 0)
			{
				if (inventory.invObjName == string.Empty || inventory.invObjName == null) 
				{
					// Uses the same GamePorgress threshold of 67 as Sklad.mainText, so this text
					// matches the room hint.
					if (MainScript.GamePorgress < 67)
					{
                        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text6"), SendMessageOptions.DontRequireReceiver);
					}
					else
					{
                        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text7"), SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if(gameObject.name == "rakovina")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) 
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue ("sklad_text8"), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "safe")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) 
			{
				GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("closeSafe").GetComponent<PolygonCollider2D>().enabled = true;
				// An unlocked safe opens straight away. Otherwise the dial is shown and reset on
				// every visit, so a partly entered combination never carries over.
				if (Sklad.openSkladSafe == 1) 
				{
					openSafe ();
				} 
				else 
				{
					GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Hospital/Act7/Sklad/Pic/B03_safe_closed");
					GameObject.Find ("right").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("left").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("triangle").GetComponent<SpriteRenderer> ().enabled = true;
					GameObject.Find ("lock").GetComponent<SpriteRenderer> ().enabled = true;
					// After the reset, the dial angle is -36 + 36 × lockTrue degrees. For example,
					// lockTrue 2 gives 36.
					Sklad.openLock = 0;
					Sklad.lockTrue = 0;
					GameObject.Find ("lock").GetComponent<Transform> ().eulerAngles = new Vector3 (0f, 0f, -36f);

				}
				GameObject.Find("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);

				GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);

			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "closeSafe")
		{
			GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.Find("headText").GetComponent<UnityEngine.UI.Text>().enabled = false;
			GameObject.Find("bodyText").GetComponent<UnityEngine.UI.Text>().enabled = false;
			// The dial parts are hidden here only while lockSafe still exists, because openSafe
			// destroys lockSafe.
			if (GameObject.Find("lockSafe") != null)
			{
				GameObject.Find ("right").GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("left").GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("triangle").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("lock").GetComponent<SpriteRenderer> ().enabled = false;
			}
			GameObject.Find("safe").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("doc").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("doc").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("Script").BroadcastMessage("mainText", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("ShowControls", SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 4, SendMessageOptions.DontRequireReceiver);
		}
		else if(gameObject.name == "right")
		{
			// Each right turn raises lockTrue by one. It advances openLock from stage 0 when
			// lockTrue reaches 1, and from stage 2 when it reaches 2.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
			{
				GameObject.Find("turnSafe").GetComponent<AudioSource>().Play();
				GameObject.Find("lock").GetComponent<Transform>().Rotate(0.0f, 0.0f, 36.0f);
				Sklad.lockTrue++;
				if (Sklad.lockTrue == 1 && Sklad.openLock == 0)
				{
					Sklad.openLock++;
				}
				if (Sklad.lockTrue == 2 && Sklad.openLock == 2)
				{
					Sklad.openLock++;
				}
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}
		else if(gameObject.name == "left")
		{
			// Each left turn lowers lockTrue by one. It advances stage 1 at lockTrue -1, and stage
			// 3 at lockTrue 1, which completes the combination.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
			{
				GameObject.Find("turnSafe").GetComponent<AudioSource>().Play();
				GameObject.Find("lock").GetComponent<Transform>().Rotate(0.0f, 0.0f, -36.0f);
				Sklad.lockTrue--;
				if (Sklad.lockTrue == -1 && Sklad.openLock == 1)
				{
					Sklad.openLock++;
				}
				// Trace from a reset dial: right gives position 1, stage 1. Left twice gives -1,
				// stage 2. Right three times gives 2, stage 3. Left gives 1, stage 4, and the safe
				// unlocks. Extra turns never reset the stage; it only waits until the matching
				// position is reached in the right direction.
				if (Sklad.lockTrue == 1 && Sklad.openLock == 3)
				{
					Analytics.CustomEvent("Act7OpenSkladSafe");
					Sklad.openLock++;
					Sklad.openSkladSafe = 1;
					// Unlocking disables both dial buttons and enables open, whose click calls
					// openSafe.
					GameObject.Find ("right").GetComponent<BoxCollider2D> ().enabled = false;
					GameObject.Find ("left").GetComponent<BoxCollider2D> ().enabled = false;
					GameObject.Find ("open").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find("unlockSafe").GetComponent<AudioSource>().Play();
				}
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}
		else if(gameObject.name == "open")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) 
			{
				openSafe ();
			} 
			else 
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "doc")
		{
			if (inventory.invObjName == string.Empty || inventory.invObjName == null)
			{
				// Same two-state toggle as the gas can. Order 30 means the document is raised, and
				// order 11 lowers it again. wait3 enables this collider after one second.
				if (GetComponent<SpriteRenderer>().sortingOrder != 30)
				{
					StartCoroutine("wait3");
					GameObject.Find("safe").GetComponent<Animation>().Play("showFile");
					GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					GameObject.Find("safe").GetComponent<Animation>().Play("hideFile");
					GetComponent<SpriteRenderer>().sortingOrder = 11;
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
					}
				}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
			}
	}

	/// <summary>
	/// Shared by the open button and by a revisit to an already unlocked safe. The null check is
	/// needed because lockSafe is gone after the first call. It swaps in the open sprite, enables
	/// the document and fills the head and body texts.
	/// </summary>
	void openSafe(){
		if (GameObject.Find("lockSafe") != null)
		{
			Destroy(GameObject.Find("lockSafe"));
		}
		GameObject.Find("openSafe").GetComponent<AudioSource>().Play();
		GameObject.Find("doc").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("doc").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("safe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Hospital/Act7/Sklad/Pic/B03_safe_open");
        GameObject.Find("headText").GetComponent<UnityEngine.UI.Text>().text = LocalizationManager.instance.GetLocalizedValue("sklad_text10");
        GameObject.Find("bodyText").GetComponent<UnityEngine.UI.Text>().text = LocalizationManager.instance.GetLocalizedValue("sklad_text11");

		GameObject.Find("headText").GetComponent<UnityEngine.UI.Text>().enabled = true;
		GameObject.Find("bodyText").GetComponent<UnityEngine.UI.Text>().enabled = true;
	}

	/// <summary>
	/// Sets the box hint text, then shows each of the four worms and starts its animation.
	/// </summary>
	void showWorms (){
        GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("sklad_text9"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find("worm1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("worm1").GetComponent<Animation>().Play();
		GameObject.Find("worm2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("worm2").GetComponent<Animation>().Play();
		GameObject.Find("worm3").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("worm3").GetComponent<Animation>().Play();
		GameObject.Find("worm4").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("worm4").GetComponent<Animation>().Play();
	}

	/// <summary>
	/// Stops each worm's animation before hiding it, reversing showWorms.
	/// </summary>
	void hideWorms () {
		GameObject.Find("worm1").GetComponent<Animation>().Stop();
		GameObject.Find("worm1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("worm2").GetComponent<Animation>().Stop();
		GameObject.Find("worm2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("worm3").GetComponent<Animation>().Stop();
		GameObject.Find("worm3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("worm4").GetComponent<Animation>().Stop();
		GameObject.Find("worm4").GetComponent<SpriteRenderer>().enabled = false;
	}

	/// <summary>
	/// Waits one second, then enables this object's BoxCollider2D. The gas and doc branches start
	/// it so their second click works only after the presenting animation has begun.
	/// </summary>
	IEnumerator wait3() {
		yield return new WaitForSeconds(1);
		GetComponent<BoxCollider2D>().enabled = true;
	}

}
