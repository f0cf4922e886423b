/*
 * Prepares the barrack scene on entry from state set elsewhere: the flashlight flag, game
 * progress, the altar's cross stage and showHintAltar. Start fades in, darkens the scene and
 * enables hotspots when the flashlight is on, and removes pillows already dealt with. It then sets
 * up the exit button, the intro text and the background sound. colOn and colOff skip pillow
 * colliders under the same conditions that destroy them, and onCollider enables a diary collider
 * after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Collections.Generic;

public class Barak : MonoBehaviour {

	/// <summary>
	/// Above 0, pillow2 is destroyed on entry and its collider is left alone by colOn and colOff.
	/// </summary>
	public static int showHintAltar = 0;

	void Start () 
	{
		GameObject.Find ("Black").GetComponent<Animation> ().Play ("ScaneIn");

		if (inventory.flashLightOn == 1)
		{
			GameObject.Find ("fonBlack").GetComponent<SpriteRenderer> ().color = new Color(0,0,0,0.6f);
			colOn ();
		} 

		// Progress above 48 adds the button leading onward; at 48 or below only the exit is
		// offered.
		if (MainScript.GamePorgress > 48)
		{
			showBut ();
		}

		if (Altar.crossTake > 0)
		{
			// Destroy takes effect at the end of the frame, so the colOn call above can still find
			// pillow1; its crossTake check skips it anyway.
			Destroy (GameObject.Find ("pillow1"));
		}

		if (showHintAltar > 0)
		{
			Destroy (GameObject.Find ("pillow2"));
		}

		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut2", new object[] 
			{LocalizationManager.instance.GetLocalizedValue("but_exit"),"ChapelIn(36)"}, SendMessageOptions.DontRequireReceiver);

		GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text54"), SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag ("FonSound").BroadcastMessage ("Check", SendMessageOptions.DontRequireReceiver);

	}

	void showBut()
	{
		GameObject.Find ("ContrlPanel").BroadcastMessage ("showBut1", new object[] 
			{LocalizationManager.instance.GetLocalizedValue("detective3_but8"),"Chulan(40)"}, SendMessageOptions.DontRequireReceiver);
	}

	void colOn()
	{
		GameObject.Find ("cruss").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("door").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("wall").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("bed").GetComponent<BoxCollider2D>().enabled = true;

		// Same condition as the Destroy in Start: once pillow1 is gone, Find returns null and
		// GetComponent on it would throw.
		if (Altar.crossTake == 0)
		{
			GameObject.Find ("pillow1").GetComponent<BoxCollider2D>().enabled = true;
		}

		if (showHintAltar == 0)
		{
			GameObject.Find ("pillow2").GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	void colOff()
	{
		GameObject.Find ("cruss").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("door").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("wall").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("bed").GetComponent<BoxCollider2D>().enabled = false;

		if (Altar.crossTake == 0)
		{
			GameObject.Find ("pillow1").GetComponent<BoxCollider2D>().enabled = false;
		}

		if (showHintAltar == 0)
		{
			GameObject.Find ("pillow2").GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	IEnumerator onCollider (int num)
	{
		// Waits 2 s before enabling; num 1 picks diary1, num 2 picks diary2, and any other value
		// enables nothing.
		yield return new WaitForSeconds (2);

		if (num == 1)
		{
			GameObject.Find ("diary1").GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (num == 2)
		{
			GameObject.Find ("diary2").GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
