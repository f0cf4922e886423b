/*
 * Handles every click on the kitchen's hotspots and on the open book, choosing a reaction by the
 * clicked object's name. Most hotspots only show a localized line. The book, the coffee maker and
 * the open book move the story forward through the shared static counters MainScript.GamePorgress,
 * kitchen.koffeStart, bedroom.clothing and toilet.rakovina. Closing the book's hint view while
 * progress is below 24 raises progress to 24, which unlocks the coffee; finishing the coffee sets
 * 25, which turns the book into a narrated four-spread read that ends by setting 26 and offering
 * two choice buttons. All UI messages use BroadcastMessage with DontRequireReceiver, so a message
 * nobody handles raises no error.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// One instance sits on each clickable kitchen object, and the same code reacts differently per
/// object, so a GameObject whose name matches no branch does nothing when clicked.
/// </summary>
public class kitchenTouch : MonoBehaviour {

	/// <summary>
	/// Page index of the narrated read, kept per instance. Only the copy on bookOpen advances it,
	/// from 0 through 3, and it is set back to 0 when the last spread is closed.
	/// </summary>
	int count;

	/// <summary>
	/// Unity calls this when the object's collider is clicked. Each branch first tests whether the
	/// player holds an inventory item: an empty or null invObjName means empty hands and runs the
	/// object's own reaction, otherwise the branch broadcasts bedItem, so a held item never changes
	/// the outcome.
	/// </summary>
	void OnMouseDown ()
	{	
		if (gameObject.name == "beer"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				// Simple hotspots all follow this pattern: Disable, then a changeText carrying one
				// localized key, and only the key differs between them (text6 through text14).
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text6"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "lampa"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text7"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "raka"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text8"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "flower"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text9"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "closeWindow"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text10"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "plita"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text11"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "shkaf"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text12"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "openWindow"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text13"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "recorder"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text14"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "book"){ 
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				// Opening the book turns its own collider off and broadcasts colOff to the Script
				// object, paired with the colOn broadcast in the bookOpen branch's early close.
				// The bookOpen sprite, its collider and both page texts are then switched on.
				GetComponent<BoxCollider2D> ().enabled = false;
				GameObject.Find ("Script").BroadcastMessage("colOff",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("bookOpen").GetComponent<BoxCollider2D>().enabled = true;
				GameObject.Find("bookOpen").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("bookTextLeft").GetComponent<Text>().enabled = true;
				GameObject.Find("bookTextRight").GetComponent<Text>().enabled = true;
				// The inventory and the control panel are hidden while the book is open; the close
				// paths restore the panel with Showbut and ShowMenuAll, or with the two choice
				// buttons.
				GameObject.FindWithTag("inv").BroadcastMessage("hide",SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("HideControls", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("stopDisable", SendMessageOptions.DontRequireReceiver);
				// Before the coffee is finished (progress below 25) the book only shows a hint
				// chosen from the other rooms' counters in order: clothing below 4 gives text15,
				// otherwise rakovina below 1 gives text16, otherwise exactly 4 and 1 give text17.
				// For example, clothing 4 and rakovina 0 gives text16. If neither lower check
				// matches and the pair is not exactly 4 and 1, no text is sent.
				if (MainScript.GamePorgress < 25){
					if (bedroom.clothing < 4){
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text15"), SendMessageOptions.DontRequireReceiver);
					} else if (toilet.rakovina < 1){
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text16"), SendMessageOptions.DontRequireReceiver);	
					} else if (bedroom.clothing == 4 && toilet.rakovina == 1){
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text17"), SendMessageOptions.DontRequireReceiver);
					}
				} else {
					// From progress 25 on the book is read aloud. The canvas is sized 4400 by 2600
					// units at scale 0.001, which makes it 4.4 by 2.6 world units in the scene.
					GameObject.Find("BookCanvas").GetComponent<CanvasScaler>().dynamicPixelsPerUnit = 1f;
					GameObject.Find("BookCanvas").GetComponent<RectTransform>().localScale = new Vector3(0.001f,0.001f,1);
					GameObject.Find("BookCanvas").GetComponent<RectTransform>().sizeDelta = new Vector2(4400,2600);
					// Screen.width is an int, so the division truncates before the float is
					// stored: a 1920-pixel-wide screen gives 1920/17 = 112, which caps the
					// best-fit font size of both pages.
					float textSize = Screen.width/17;
					GameObject.Find("bookTextLeft").GetComponent<Text>().resizeTextMaxSize = (int) textSize;
					GameObject.Find("bookTextRight").GetComponent<Text>().resizeTextMaxSize = (int) textSize;
					// The voice set is picked by comparing the localized continue label with a
					// fixed string. A match loads the norman clips, and any other language loads
					// the norman_eng ones; the same test repeats before each later clip.
					if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить"){
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman1",typeof(AudioClip));
					} else {
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman_eng1",typeof(AudioClip));
					}
					// This starts narration of the first spread. The bookOpen copy's count is 0
					// after a finished read, so its next click loads spread two.
					GameObject.Find("norman").GetComponent<AudioSource>().Play();
					// A reread starts on the first spread's page, not the last one left.
					GameObject.Find("bookOpen").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act4/Kitchen/Pic/dh_kitchen_open_book");
					GameObject.Find("bookTextLeft").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text18");
					GameObject.Find("bookTextRight").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text19");
				}

			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "koffe"){
			// The coffee maker runs a small state machine on kitchen.koffeStart (0 idle, 1
			// brewing, 2 done), gated by progress 24, which the first close of the book's hint
			// view sets.
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				if (MainScript.GamePorgress < 24){
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text20"), SendMessageOptions.DontRequireReceiver);
				} else if (MainScript.GamePorgress > 23 && kitchen.koffeStart == 0){
					Analytics.CustomEvent("act4KoffeStart");
					kitchen.koffeStart = 1;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text21"), SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("coffeBut").GetComponent<AudioSource>().Play();
					GameObject.Find ("coffeLoop").GetComponent<AudioSource>().Play();
					GameObject.Find ("Script").BroadcastMessage("parChek", SendMessageOptions.DontRequireReceiver);
				} else if (MainScript.GamePorgress > 23 && bedroom.clothing < 4 && kitchen.koffeStart == 1){
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text22"), SendMessageOptions.DontRequireReceiver);
				} else if (MainScript.GamePorgress > 23 && toilet.rakovina < 1 && kitchen.koffeStart == 1){
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text23"), SendMessageOptions.DontRequireReceiver);
				} else if (MainScript.GamePorgress > 23 && kitchen.koffeStart == 1){
					Analytics.CustomEvent("act4KoffeEnd");
					kitchen.koffeStart = 2;
					MainScript.GamePorgress = 25;
					GameObject.Find ("coffeLoop").GetComponent<AudioSource>().Stop();
					Destroy(GameObject.Find("par"));
					Destroy(GameObject.Find("par2"));
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text24"), SendMessageOptions.DontRequireReceiver);
				} else if (kitchen.koffeStart == 2){
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text25"), SendMessageOptions.DontRequireReceiver);
				}

			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		} else if (gameObject.name == "bookOpen"){
			if (inventory.invObjName == System.String.Empty || inventory.invObjName == null) {
				// Below progress 25 a click closes the hint view and restores the scene: page
				// texts are hidden, colOn is broadcast, the book is re-enabled, and control
				// buttons 3 and 4 plus the menu are shown again.
				if (MainScript.GamePorgress < 25){
					GameObject.Find("bookTextLeft").GetComponent<Text>().enabled = false;
					GameObject.Find("bookTextRight").GetComponent<Text>().enabled = false;
					GameObject.Find("Script").BroadcastMessage("colOn",SendMessageOptions.DontRequireReceiver);
					GameObject.Find("book").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("book").GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("Showbut",3, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("Showbut",4, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("ShowMenuAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("Disable", SendMessageOptions.DontRequireReceiver);
					// The first close below progress 24 plays the light animation and the whisper
					// and lamp sounds once, then raises progress to 24. Later closes skip this
					// because progress is no longer below 24, and that value is what lets the
					// coffee start.
					if (MainScript.GamePorgress <24){
						GameObject.Find("Light").GetComponent<Animation>().Play();
						GameObject.Find("whisper").GetComponent<AudioSource>().Play();
						GameObject.Find("lamp").GetComponent<AudioSource>().Play();
						GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text26"), SendMessageOptions.DontRequireReceiver);
						MainScript.GamePorgress = 24;
					}
					// bookOpen hides itself last, so this object stops taking clicks until the
					// book is opened again.
					GetComponent<SpriteRenderer>().enabled = false;
					GetComponent<BoxCollider2D>().enabled = false;
				} else if (count==0){
					count = 1;
					GameObject.Find ("pageFlip").GetComponent<AudioSource>().Play ();
					GameObject.Find("bookOpen").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act4/Kitchen/Pic/dh_kitchen_open_book_2");
					if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить"){
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman2",typeof(AudioClip));
					} else {
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman_eng2",typeof(AudioClip));
					}
					GameObject.Find("norman").GetComponent<AudioSource>().Play();
					GameObject.Find("bookTextLeft").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text27");
					GameObject.Find("bookTextRight").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text28");
				} else if (count==1){
					count = 2;
					GameObject.Find ("pageFlip").GetComponent<AudioSource>().Play ();
					GameObject.Find("bookOpen").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act4/Kitchen/Pic/dh_kitchen_open_book");
					if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить"){
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman3",typeof(AudioClip));
					} else {
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman_eng3",typeof(AudioClip));
					}
					GameObject.Find("norman").GetComponent<AudioSource>().Play();
					GameObject.Find("bookTextLeft").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text29");
					GameObject.Find("bookTextRight").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text30");
				} else if (count==2){
					count = 3;
					GameObject.Find ("pageFlip").GetComponent<AudioSource>().Play ();
					GameObject.Find("bookOpen").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act4/Kitchen/Pic/dh_kitchen_open_book_2");
					if (LocalizationManager.instance.GetLocalizedValue("continue") == "Продолжить"){
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman4",typeof(AudioClip));
					} else {
						GameObject.Find("norman").GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Detective/Act4/Kitchen/Sounds/norman_eng4",typeof(AudioClip));
					}
					GameObject.Find("norman").GetComponent<AudioSource>().Play();
					GameObject.Find("bookTextLeft").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective2_text31");
					GameObject.Find("bookTextRight").GetComponent<Text>().text = String.Empty;
				} else if (count==3){
					// Closing resets count to 0, so a later reread again advances to spread two on
					// its first click, after the first spread that the book branch sets.
					count = 0;
					GameObject.Find("bookTextLeft").GetComponent<Text>().enabled = false;
					GameObject.Find("bookTextRight").GetComponent<Text>().enabled = false;
					GameObject.Find("book").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("book").GetComponent<SpriteRenderer>().enabled = true;
					GetComponent<SpriteRenderer>().enabled = false;
					GetComponent<BoxCollider2D>().enabled = false;
					// Each choice button gets a two-element array holding a localized label and
					// the string ActChange, which both buttons share; progress 26 is set before
					// they are shown.
					var buttonName1 = new object[2];
					var buttonName2 = new object[2];
					buttonName1[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but3");
					buttonName2[0] = LocalizationManager.instance.GetLocalizedValue("detective2_but4");
					// Stopping norman here ends the last spread's narration as the book closes.
					GameObject.Find("norman").GetComponent<AudioSource>().Stop();
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText",LocalizationManager.instance.GetLocalizedValue("detective2_text32"), SendMessageOptions.DontRequireReceiver);
					MainScript.GamePorgress = 26;
					buttonName1[1] = "ActChange";
					buttonName2[1] = "ActChange";
					GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1",buttonName1, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2",buttonName2, SendMessageOptions.DontRequireReceiver);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

}
