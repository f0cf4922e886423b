/*
 * Handles clicks on the closet hotspots. Any hotspot clicked while an inventory item is selected
 * only gets the bedItem broadcast. The photos and the newspaper switch between a close-up and
 * their normal place, using sortingOrder 30 as the open flag: opening calls colOff on the scene
 * script, and closing gives control back through wait2. Reading photo2 and the newspaper raises
 * Chulan.chulanPhoto to 3, and photo1 moves MainScript.GamePorgress from 49 to 50. When both
 * conditions hold, progress becomes 51 and finalText runs. The case shows the lock dial until the
 * code is found, then shows the file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class chulanTouch : MonoBehaviour {
	void OnMouseDown(){
		if(gameObject.name=="empty1"||gameObject.name=="empty2"||gameObject.name=="empty3"||gameObject.name=="empty4"||gameObject.name=="empty5"||gameObject.name=="empty6"){
			// Both null and string.Empty count as no item selected. Any other value is answered
			// with bedItem.
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text65"), SendMessageOptions.DontRequireReceiver);
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if(gameObject.name=="photo1"){
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				// sortingOrder 30 marks the close-up. The first click raises the order to 30 and
				// opens the close-up; the next click closes it, and wait2 sets the order back to
				// 3.
				if(gameObject.GetComponent<SpriteRenderer>().sortingOrder != 30){
					// colOff turns this collider off as well. wait1 turns only this one back on
					// after 1 s, so the close-up can be clicked away once the show animation ends.
					StartCoroutine("wait1");
					GameObject.Find("fon").GetComponent<Animation>().Play("showPhoto1");
					GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
					gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}else{
					StartCoroutine("wait2");
					// The collider stays off during the hide animation, and wait2 restores the
					// scene colliders afterwards.
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("fon").GetComponent<Animation>().Play("hidePhoto1");
					if(MainScript.GamePorgress==49){
						MainScript.GamePorgress=50;
					}
					// Example: closing photo2 and then the newspaper leaves chulanPhoto at 3 while
					// progress is still 49. Closing photo1 then moves progress to 50, and this
					// test moves it to 51. So the final text appears on whichever of the three
					// items is closed last.
					if(Chulan.chulanPhoto==3&&MainScript.GamePorgress==50){
						MainScript.GamePorgress=51;
						finalText();
					}else{
						GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text66"), SendMessageOptions.DontRequireReceiver);
					}
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if(gameObject.name=="photo2"){
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				if(gameObject.GetComponent<SpriteRenderer>().sortingOrder != 30){
					StartCoroutine("wait1");
					gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.Find("fon").GetComponent<Animation>().Play("showPhoto2");
					GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}else{
					StartCoroutine("wait2");
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("fon").GetComponent<Animation>().Play("hidePhoto2");
					// 0 becomes 1, and a 2 left by the newspaper becomes 3, completing the pair. A
					// second read of this photo changes nothing.
					if(Chulan.chulanPhoto==0){
						Chulan.chulanPhoto=1;
					}else if(Chulan.chulanPhoto==2){
						Chulan.chulanPhoto=3;
					}
					if(Chulan.chulanPhoto==3&&MainScript.GamePorgress==50){
						MainScript.GamePorgress=51;
						finalText();
					}else{
						GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text67"), SendMessageOptions.DontRequireReceiver);
					}
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if(gameObject.name=="newspaper"){
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				if(gameObject.GetComponent<SpriteRenderer>().sortingOrder != 30){
					StartCoroutine("wait1");
					gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
					GameObject.Find("fon").GetComponent<Animation>().Play("showNewspaper");
					GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}else{
					StartCoroutine("wait2");
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("fon").GetComponent<Animation>().Play("hideNewspaper");
					// This mirrors photo2: 0 becomes 2, and a 1 left by photo2 becomes 3.
					if(Chulan.chulanPhoto==0){
						Chulan.chulanPhoto=2;
					}else if(Chulan.chulanPhoto==1){
						Chulan.chulanPhoto=3;
					}
					if(Chulan.chulanPhoto==3&&MainScript.GamePorgress==50){
						MainScript.GamePorgress=51;
						finalText();
					}else{
						GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text68"), SendMessageOptions.DontRequireReceiver);
					}
					GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}else if(gameObject.name=="case"){
			if(inventory.invObjName==string.Empty||inventory.invObjName==null){
				// Any value other than 1 shows the lock. The wheel sprites are redrawn from the
				// stored digits, so the dial shows its last position.
				if(Chulan.chulanCaseOpen != 1){
					// wait3 enables the close area and the wheels after 1 s, so they can't be
					// clicked while showLock is still playing.
					StartCoroutine("wait3");
					GameObject.Find("1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode1);
					GameObject.Find("2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode2);
					GameObject.Find("3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode3);
					GameObject.Find("4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode4);
					var lockRenderer = GameObject.Find("lock").GetComponent<SpriteRenderer>();
					// The lock and wheels are raised by 30 so they draw in front. caseTouch.time
					// lowers them by the same 30 when the lock is closed.
					lockRenderer.sortingOrder = lockRenderer.sortingOrder+30;
					var wheel1 = GameObject.Find("1").GetComponent<SpriteRenderer>();
					wheel1.sortingOrder = wheel1.sortingOrder+30;
					var wheel2 = GameObject.Find("2").GetComponent<SpriteRenderer>();
					wheel2.sortingOrder = wheel2.sortingOrder+30;
					var wheel3 = GameObject.Find("3").GetComponent<SpriteRenderer>();
					wheel3.sortingOrder = wheel3.sortingOrder+30;
					var wheel4 = GameObject.Find("4").GetComponent<SpriteRenderer>();
					wheel4.sortingOrder = wheel4.sortingOrder+30;
					GameObject.Find("case").GetComponent<Animation>().Play("showLock");
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}else{
					// Once the case is open, clicking it shows the file with two localized texts
					// instead of the lock.
					GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
					GameObject.Find("fileOpen").GetComponent<Animation>().Play("showFile");	
					GameObject.Find("fileTextLeft").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective3_text69");
					GameObject.Find("fileTextRight").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("detective3_text70");
					GameObject.FindWithTag("inv").BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("ContrlPanel").BroadcastMessage("blurAll", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("Script").BroadcastMessage("colOff", SendMessageOptions.DontRequireReceiver);
				}
			}else{
				GameObject.Find("ContrlPanel").BroadcastMessage("bedItem", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	/// <summary>
	/// Called only when progress has just become 51. It shows the closing text and the skip button.
	/// </summary>
	void finalText(){
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text71"), SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showButSkip", SendMessageOptions.DontRequireReceiver);
	}
	IEnumerator wait1(){
		yield return new WaitForSeconds(1f);
		GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// The scene colliders come back only while progress is below 51, so after finalText the
	/// hotspots stay off. The sorting order returns to 3, which clears the open flag.
	/// </summary>
	IEnumerator wait2(){
		yield return new WaitForSeconds(1f);
		if(MainScript.GamePorgress<51){
			GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
		}
		GetComponent<SpriteRenderer>().sortingOrder = 3;
	}
	IEnumerator wait3(){
		yield return new WaitForSeconds(1f);
		GameObject.Find("closeLock").GetComponent<PolygonCollider2D>().enabled = true;
		GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
	}
}
