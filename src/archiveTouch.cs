/*
 * Handles clicks on archive objects and picks the behaviour by the clicked object's name. Every
 * branch acts only when no inventory item is selected; otherwise it broadcasts bedItem. Clicking
 * file loads the next entry through Archive.textShow and plays showFile. Clicking the shown file
 * opens it, and the open page then reveals the key or the photo, or becomes clickable to close.
 * Taking the key or photo adds it to the inventory, closes the file through hideFile and destroys
 * the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class archiveTouch : MonoBehaviour {

	void OnMouseDown(){
		if (gameObject.name == "file") {
			// A null or empty invObjName means nothing is selected in the inventory.
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// textShow runs before showFile plays, so the texts are already filled in when the
				// file appears.
				GameObject.Find ("Script").BroadcastMessage ("textShow", SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag ("inv").BroadcastMessage ("hide", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("fon").GetComponent<Animation> ().Play ("showFile");
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}else if (gameObject.name == "file2"){
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text18"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "file3"){
			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text19"), SendMessageOptions.DontRequireReceiver);
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if (gameObject.name == "key"){

			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// A click while the sorting order is anything but 40 only plays takeKey. The key
				// is picked up only by a click made once its sorting order is 40.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 40) {
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("takeKey");
				} else {
					// The collider is disabled first so no further click reaches this branch
					// before the object is destroyed.
					GetComponent<BoxCollider2D> ().enabled = false;
                    UnityEngine.Analytics.Analytics.CustomEvent("act5TakeKey202");
                    // The new entry's id is one past the current count, so with two items held it
                    // gets 3. The name sent to AddItem is read back from that just-added last
                    // entry.
                    inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_key202"));  
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("hideFile", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("elevator").BroadcastMessage ("startSound", SendMessageOptions.DontRequireReceiver);
					// Progress 35 records the key as taken, after the elevator object has been
					// told to start its sound sequence.
					MainScript.GamePorgress = 35;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text20"), SendMessageOptions.DontRequireReceiver);
					Destroy (gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}else if (gameObject.name == "photo"){
			
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				// Same two-step pick-up as the key: the first click plays takePhoto, and a click
				// at sorting order 40 takes the photo.
				if (GetComponent<SpriteRenderer> ().sortingOrder != 40) {
					GameObject.Find ("fon").GetComponent<Animation> ().Play ("takePhoto");
				} else {
					GetComponent<BoxCollider2D> ().enabled = false;
                    UnityEngine.Analytics.Analytics.CustomEvent("act5TakePhoto");
                    inventory.invList.Add (new invBase (inventory.invList.Count + 1, "ic_woman_photo"));  
					GameObject.FindWithTag ("inv").BroadcastMessage ("AddItem", inventory.invList [inventory.invList.Count - 1].invObjName, SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("Script").BroadcastMessage ("hideFile", SendMessageOptions.DontRequireReceiver);
					// Marks the photo as taken so the fileShow branch no longer enables it.
					Archive.takePhotoWoman = 1;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("archive_text21"), SendMessageOptions.DontRequireReceiver);
					Destroy (gameObject);
				}
			} else {
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}else if (gameObject.name == "fileShow"){

			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				
				
				// Swaps the closed sprite for the open one and turns off this collider so the open
				// page cannot be reopened.
				GameObject.Find ("fileShow").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("fileOpen").GetComponent<SpriteRenderer> ().enabled = true;
				
				
				GameObject.Find ("fileShow").GetComponent<BoxCollider2D> ().enabled = false;
				
				GameObject.Find ("fileName").GetComponent<Text> ().enabled = false;
				GameObject.Find ("fileTextLeft").GetComponent<Text> ().enabled = true;
				GameObject.Find ("fileTextRight").GetComponent<Text> ().enabled = true;
				GameObject.Find ("paperFlip").GetComponent<AudioSource> ().Play ();
				
				// Checked in order, so while progress is exactly 34 only the key is revealed and
				// the photo is never offered.
				if (MainScript.GamePorgress == 34) {
					GameObject.Find ("key").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("key").GetComponent<SpriteRenderer> ().enabled = true;

				}else if (Archive.numFile == 4 && Archive.takePhotoWoman == 0) {
					GameObject.Find ("photo").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("photo").GetComponent<SpriteRenderer> ().enabled = true;			


				}else{
					// Only when nothing is revealed does the open page become clickable to close.
					// With the key or photo showing, taking it closes the file instead.
					GameObject.Find ("fileOpen").GetComponent<BoxCollider2D> ().enabled = true;
				}
			}else{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}

		}else if (gameObject.name == "fileOpen"){
			if (inventory.invObjName == string.Empty || inventory.invObjName == null) {
				GameObject.Find ("Script").BroadcastMessage ("hideFile", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
			}else{
				GameObject.Find ("ContrlPanel").BroadcastMessage ("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

}
