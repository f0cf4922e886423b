/*
 * Handles taps on the police bedroom objects by name. With no item selected, bed, elka, cloth and
 * optic only show text, and door taps step bedNews through the cat scene. The lock shows text, or,
 * once opened, the news close-up. A selected item only gets bedItem, except ic_keyLadder on the
 * lock, which opens it. The lock reads bathroom.bedroomKey, so the key from the bathroom must
 * reach 3 here before the news appears.
 */
using UnityEngine;
using UnityEngine.UI;


public class policeBedroomTouch : MonoBehaviour {
	void OnMouseDown(){
		// A blank or null invObjName both mean no item is selected.
		if (this.gameObject.name == "bed") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text3"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "elka") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text4"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "cloth") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText",  LocalizationManager.instance.GetLocalizedValue("police4_text8"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "optic") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text13"), SendMessageOptions.DontRequireReceiver);	 
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
		if (this.gameObject.name == "doorCol") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				// Door taps move bedNews from 0 to 1 (cat animation and sounds, shoroh removed),
				// then from 1 to 2. At 2, every later tap repeats the same text.
				if(policeBedroom.bedNews == 0){
					policeBedroom.bedNews = 1;
					GameObject.Find ("shkaf").GetComponent<Animation> ().Play ("showCat");
					GameObject.Find ("slide").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("catNoise").GetComponent<AudioSource> ().Play ();
					Destroy (GameObject.Find ("shoroh"));
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text9"), SendMessageOptions.DontRequireReceiver);	 
				} else if (policeBedroom.bedNews == 1) {
					policeBedroom.bedNews = 2;
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text8"), SendMessageOptions.DontRequireReceiver);	 
				}else if(policeBedroom.bedNews == 2){	
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text10"), SendMessageOptions.DontRequireReceiver);	 
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}else if (this.gameObject.name == "lock") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				// Below 3 the lock is still shut. At 3, a tap opens the news close-up, and
				// colSwitch locks the other colliders.
				if(bathroom.bedroomKey < 3){
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text5"), SendMessageOptions.DontRequireReceiver);	 
				}else if(bathroom.bedroomKey == 3){
					GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
					GameObject.FindWithTag("inv").BroadcastMessage("hide",SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("mainText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police4_text11"); 
					GameObject.Find ("discText").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("police4_text12"); 
					GameObject.Find ("news").GetComponent<Animation> ().Play ();
					GameObject.Find("Script").BroadcastMessage("colSwitch",SendMessageOptions.DontRequireReceiver);
				}
			}else{
				// Only ic_keyLadder opens the lock. It sets bedroomKey to 3, so the next
				// empty-handed tap reaches the news.
				if(inventory.invObjName == "ic_keyLadder"){
					bathroom.bedroomKey = 3;
					GameObject.Find("openLock").GetComponent<AudioSource>().Play();
					object[] tempStorage = new object[2];
					tempStorage[0] = "ic_keyLadder";
					// Finds the key's number and passes it to DelItem as a string. If several
					// items match, the last one wins; if none match, the second element stays
					// null.
					inventory.invList.ForEach (delegate(invBase item) {
						if(item.invObjName == "ic_keyLadder"){
							tempStorage[1] = ""+item.invObjNum;
						}
					});
					GameObject.FindWithTag("inv").BroadcastMessage("DelItem",tempStorage,SendMessageOptions.DontRequireReceiver);
					GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text7"), SendMessageOptions.DontRequireReceiver);	 
				}else{
					GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
				}
			}
		}else if (this.gameObject.name == "news") {
			if(inventory.invObjName == "" || inventory.invObjName == null){
				GameObject.Find("paperFlip").GetComponent<AudioSource>().Play();
				GameObject.Find ("scare").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("ContrlPanel").BroadcastMessage ("blurOff", SendMessageOptions.DontRequireReceiver);
				GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("police4_text6"), SendMessageOptions.DontRequireReceiver);	 			
				// Reading the news offers the skip button, and then this object is destroyed.
				GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip",SendMessageOptions.DontRequireReceiver);
				Destroy (this.gameObject);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
