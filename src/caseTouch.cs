/*
 * Handles clicks on the case's combination lock. Each of the four wheels advances its digit in the
 * static Chulan fields and redraws itself, and after every change checkCode compares all four
 * digits. Clicking closeLock shuts the lock view: its own collider and the wheel colliders go off
 * at once and the hide animation plays. One second later, time lowers the sorting orders by 30,
 * undoing the +30 that chulanTouch applies when it opens the lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class caseTouch : MonoBehaviour {
	void OnMouseDown(){
		if(gameObject.name=="closeLock"){
			GameObject.Find("closeLock").GetComponent<PolygonCollider2D>().enabled = false;
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = false;
			StartCoroutine("time");
			GameObject.Find("case").GetComponent<Animation>().Play("hideLock");
			GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
		}
		if(gameObject.name=="1"){
			// Digits cycle from 0 to 9 and wrap, so a wheel at 9 goes to 0. The sprite path then
			// takes the new digit, for example num0.
			if(Chulan.chulanCode1 == 9){
				Chulan.chulanCode1 = 0;
			}else{
				Chulan.chulanCode1++;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode1);
			checkCode();
		}
		if(gameObject.name=="2"){
			if(Chulan.chulanCode2 == 9){
				Chulan.chulanCode2 = 0;
			}else{
				Chulan.chulanCode2++;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode2);
			checkCode();
		}
		if(gameObject.name=="3"){
			if(Chulan.chulanCode3 == 9){
				Chulan.chulanCode3 = 0;
			}else{
				Chulan.chulanCode3++;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode3);
			checkCode();
		}
		if(gameObject.name=="4"){
			if(Chulan.chulanCode4 == 9){
				Chulan.chulanCode4 = 0;
			}else{
				Chulan.chulanCode4++;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/num/num"+Chulan.chulanCode4);
			checkCode();
		}
	}
	void checkCode(){
		// The check runs after every turn, so the case opens on the click that sets the wheels to
		// 1, 9, 5, 7. Opening sets chulanCaseOpen, which Chulan.Start and chulanTouch read, and
		// destroys lock.
		if(Chulan.chulanCode1==1 && Chulan.chulanCode2==9 && Chulan.chulanCode3==5 && Chulan.chulanCode4==7){
			Chulan.chulanCaseOpen = 1;
			GameObject.Find("case").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Detective/Act6/Chulan/Pic/chi_cl_case_open");			
			GameObject.Find("openLock").GetComponent<AudioSource>().Play();
			GameObject.Find("Script").BroadcastMessage("colOn", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
			Destroy(GameObject.Find("lock"));
		}else{
			GameObject.Find("pushBut").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Runs after the 1 s hide animation, so the lock and wheels drop back only once the animation
	/// has finished.
	/// </summary>
	IEnumerator time(){
		yield return new WaitForSeconds (1f);
		var lockRenderer = GameObject.Find("lock").GetComponent<SpriteRenderer>();
		lockRenderer.sortingOrder = lockRenderer.sortingOrder-30;
		var wheel1 = GameObject.Find("1").GetComponent<SpriteRenderer>();
		wheel1.sortingOrder = wheel1.sortingOrder-30;
		var wheel2 = GameObject.Find("2").GetComponent<SpriteRenderer>();
		wheel2.sortingOrder = wheel2.sortingOrder-30;
		var wheel3 = GameObject.Find("3").GetComponent<SpriteRenderer>();
		wheel3.sortingOrder = wheel3.sortingOrder-30;
		var wheel4 = GameObject.Find("4").GetComponent<SpriteRenderer>();
		wheel4.sortingOrder = wheel4.sortingOrder-30;
	}
}
