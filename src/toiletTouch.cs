/*
 * Drives the bathroom's clickable objects, chosen by the clicked object's name: the toilet, the
 * curtain, the sink close-up and the close-up's exit. Story flags live in the toilet class as
 * catScream, washup (0, then 1 after the first wash, then 2 after the second) and rakovina.
 * Opening the sink hides the scene's controls and colliders and enables the close colliders.
 * washupStart and washHands each turn those colliders off for their sequence and back on after it,
 * and the close branch restores the scene. Holding any inventory item gives the generic bedItem
 * response everywhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class toiletTouch : MonoBehaviour {

	/// <summary>
	/// Per-instance flag: the toilet sequence plays once while this component exists, and later
	/// clicks show a text instead.
	/// </summary>
	private bool done = false;

	private void OnMouseDown ()
	{
		if (gameObject.name == "tualet")
		{
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				if (!done)
				{
					// Set before the coroutine starts, so clicks during its 7 s wait get the text
					// rather than a second run.
					done = true;
					StartCoroutine ("piss");
				}
				else
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text44"), SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		else if (gameObject.name == "shtorka")
		{
			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				// There is no flag here, so each empty-hand click replays the screamer and sets
				// catScream again.
				StartCoroutine ("catScreamer");
			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		else if (gameObject.name == "raka")
		{

			if (inventory.invObjName == "" || inventory.invObjName == null)
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Inventory").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);

				// The text depends on washup: one line at exactly 1, the other at 0 or 2.
				if (toilet.washup == 1)
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text45"), SendMessageOptions.DontRequireReceiver);
				}
				else
				{	
					GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text46"), SendMessageOptions.DontRequireReceiver);
				}

				// Button 5 is only offered before the second wash, and the spot is only shown
				// after the first wash.
				if (toilet.washup < 2)
				{
					GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut5", new object[] 
						{LocalizationManager.instance.GetLocalizedValue("detective2_but7"),""}, SendMessageOptions.DontRequireReceiver);

					if (toilet.washup == 1)
					{
						GameObject.Find ("spot").GetComponent<SpriteRenderer> ().enabled = true;
					}
				}

				GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut6", new object[] 
					{LocalizationManager.instance.GetLocalizedValue("detective2_but8"),""}, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("mirror").GetComponent<SpriteRenderer> ().enabled = true;

				// Every polygon collider on close is turned on, making the exit clickable while
				// colOff locks the rest of the scene.
				foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
				{
					collider.enabled = true;
				}

				GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);

			}
			else
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}

		else if (gameObject.name == "close")
		{
			if (inventory.invObjName =="" || inventory.invObjName == null)
			{
				GameObject.Find ("Script").BroadcastMessage("bathroomText", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);

				GameObject.Find ("mirror").GetComponent<SpriteRenderer> ().enabled = false;

				// The raka branch shows the spot at washup == 1, and a wash-up in the view may have
				// raised it to 2 since, so it is hidden at either.
				if (toilet.washup >= 1)
				{
					GameObject.Find ("spot").GetComponent<SpriteRenderer> ().enabled = false;
				}

				foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
				{
					collider.enabled = false;
				}
				// Restores button 2 and the menu and hides buttons 5 and 6, reversing what the
				// raka branch showed.
				GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 2, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage("Hidebut", 5, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage("Hidebut", 6, SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
			}
			else 
			{
				GameObject.Find ("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	IEnumerator piss()
	{
		// Colliders and menu stay off through the 7 s fade-out so the scene cannot be used
		// mid-sequence; both return before the fade-in.
		GameObject.Find ("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage("HideMenuAll", SendMessageOptions.DontRequireReceiver);

		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneOut");
		GameObject.Find ("piss").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (7);

		GameObject.Find ("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
		GameObject.Find ("ContrlPanel").BroadcastMessage("ShowMenuAll", SendMessageOptions.DontRequireReceiver);

		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");
		GameObject.Find ("flush").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text47"), SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator catScreamer()
	{
		Analytics.CustomEvent ("act4ScreamerCat");
		toilet.catScream = 1;
		// The cat object is removed after a 1 s delay, once the animation and sounds have started.
		GameObject.Find ("fon").GetComponent<Animation> ().Play ("catScreamer");
		GameObject.Find ("curtain").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("catScreamer").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (1);

		GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text48"), SendMessageOptions.DontRequireReceiver);
		Destroy (GameObject.Find ("cat"));
	}

	IEnumerator washupStart()
	{
		// The close colliders and controls stay off during the animation so the view cannot be
		// left midway; they come back at the end.
		foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
		{
			collider.enabled = false;
		}
		GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);

		// washup only moves forward. From 0 to 1 it plays the first wash and shows button 5 again.
		// From 1 to 2 it adds the screamer and leaves button 5 hidden. At 2 neither branch runs,
		// and only button 6 and the colliders return.
		if (toilet.washup == 0)
		{
			toilet.washup = 1;
			GameObject.Find ("fon").GetComponent<Animation> ().Play ("washup");
			GameObject.Find ("washup").GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (3);

			GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 5, SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text49"), SendMessageOptions.DontRequireReceiver);
		}
		else if (toilet.washup == 1)
		{	
			Analytics.CustomEvent ("act4ScreamerFace");
			toilet.washup = 2;
			GameObject.Find ("fon").GetComponent<Animation> ().Play ("washup2");
			GameObject.Find ("washup").GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (2);

			GameObject.Find ("screamer").GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (1);

			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text50"), SendMessageOptions.DontRequireReceiver);
		}

		GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 6, SendMessageOptions.DontRequireReceiver);

		foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
		{
			collider.enabled = true;
		}
	}

	IEnumerator washHands()
	{
		Analytics.CustomEvent ("act4WashHands");
		foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
		{
			collider.enabled = false;
		}
		GameObject.Find ("ContrlPanel").BroadcastMessage("HideControls", SendMessageOptions.DontRequireReceiver);

		GameObject.Find ("washHands").GetComponent<AudioSource> ().Play ();
		toilet.rakovina = 1;

		GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective2_text51"), SendMessageOptions.DontRequireReceiver);

		yield return new WaitForSeconds (2);

		// Button 5 comes back only while washup is below 2, matching the rule in the raka branch.
		if (toilet.washup < 2) 
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 5, SendMessageOptions.DontRequireReceiver);
		}

		GameObject.Find ("ContrlPanel").BroadcastMessage("Showbut", 6, SendMessageOptions.DontRequireReceiver);

		foreach (PolygonCollider2D collider in GameObject.Find ("close").GetComponents<PolygonCollider2D>()) 
		{
			collider.enabled = true;
		}
	}
}
