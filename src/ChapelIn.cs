/*
 * Sets up the chapel interior from static state, then reacts to broadcast messages. Start dims the
 * scene and enables colliders when the flashlight is on, picks the text by progress 44, and keeps
 * at most one of two figures based on womanScreamer. chapelInTouch sends touche when a figure is
 * clicked, which hides it, advances womanScreamer and, for the first figure, starts showShadow.
 * barakTouch sends colOn and colOff to the object named Script to toggle the clickable colliders
 * while a diary is open.
 */
using UnityEngine;
using System.Collections;

public class ChapelIn : MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene reloads: it counts the figures touched (0, 1 or 2). Start keeps
	/// act6_screamer1 at 0, act6_screamer2 at 1 and neither at 2.
	/// </summary>
	public static int womanScreamer;
	/// <summary>
	/// Per instance, so it resets on each load; once set it stops colOn and colOff from touching
	/// the figure's collider again.
	/// </summary>
	bool toucheWoman;
	/// <summary>
	/// Makes lightOnText play screamer2 at most once per scene load.
	/// </summary>
	bool seeWoman;

	void Start () 
	{
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		GameObject.Find("rain").GetComponent<AudioSource>().volume = 0.5f;
		// Without the flashlight, the overlay and colliders keep their scene defaults.
		if(inventory.flashLightOn == 1)
		{
			GameObject.Find("fonBlack").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.6f);
			colOn();
		}	
		
		if(MainScript.GamePorgress < 44)
		{
			// Below progress 44 there is only the text; from 44 on, the four navigation buttons
			// are shown too.
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text26"),SendMessageOptions.DontRequireReceiver);		
		}		
		else
		{
			GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text27"),SendMessageOptions.DontRequireReceiver);		
			showBut();
		}		
		
		if(womanScreamer == 2)
		{
			Destroy(GameObject.Find("act6_screamer1"));
			Destroy(GameObject.Find("act6_screamer2"));
		}
		else
		if(womanScreamer == 1)
		{
			GameObject.Find("womanTalk").GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("act6_screamer1"));
		}
		else
		if(womanScreamer == 0)
		{
			GameObject.Find("womanTalk").GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("act6_screamer2"));
		}
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
	}

	void touche()
	{	
		toucheWoman = true;
		GameObject.Find("womanInvis").GetComponent<AudioSource>().Play();
		GameObject.Find("womanTalk").GetComponent<AudioSource>().Stop();
		// The object name comes from the counter before it is incremented at the end:
		// womanScreamer 0 selects "act6_screamer1". Moving the increment above these lines would
		// target the wrong figure.
		GameObject.Find("act6_screamer" + (womanScreamer + 1)).GetComponent<Animation>().Play("hideWoman");
		// Disabling the collider prevents a second click from running touche again for the same
		// figure.
		GameObject.Find("act6_screamer" + (womanScreamer + 1)).GetComponent<BoxCollider2D>().enabled = false;
		// Only touching the first figure schedules the shadow scare.
		if(womanScreamer == 0)
		{
			StartCoroutine("showShadow");
		}
		womanScreamer ++;
	}

	void showBut()
	{
		object[] butList1 = new object[2];
		object[] butList2 = new object[2];
		object[] butList3 = new object[2];
		object[] butList4 = new object[2];

		butList1[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but3");
		butList2[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but4");
		butList3[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but5");
		butList4[0] = LocalizationManager.instance.GetLocalizedValue("detective3_but6");

		butList1[1] ="Altar(37)";
		butList2[1] ="Window(35)";
		butList3[1] ="Kitchen(38)";
		butList4[1] ="Barak(39)";
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut1",butList1,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut2",butList2,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",butList3,SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut4",butList4,SendMessageOptions.DontRequireReceiver);
	}

	IEnumerator showShadow()
	{
		// Waits 5 seconds after the first touch before the shadow animation, sound and text.
		yield return new WaitForSeconds(5.0f);
		GameObject.Find("fon").GetComponent<Animation>().Play("showShadow");
		GameObject.Find("screamer").GetComponent<AudioSource>().Play();
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text28"),SendMessageOptions.DontRequireReceiver);
	}

	void lightOnText()
	{
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective3_text29"),SendMessageOptions.DontRequireReceiver);
		// The nested checks play the sound only while a figure remains and only the first time in
		// this scene.
		if(womanScreamer < 2)
		if(seeWoman == false)
		{
			seeWoman = true;
			GameObject.Find("screamer2").GetComponent<AudioSource>().Play();
		}
	}

	void colOn()
	{
		GameObject.Find("window1").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("window2").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("altar").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("tumba").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("leftDoor").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("rightDoor").GetComponent<BoxCollider2D>().enabled = true;
		// Each figure is paired with the opposite chair row: figure 1 with chairs2 and figure 2
		// with chairs1. Once a figure is touched in this load, neither is re-enabled.
		if((womanScreamer == 0) && (toucheWoman == false))
		{
			GameObject.Find("act6_screamer1").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("chairs2").GetComponent<BoxCollider2D>().enabled = true;
		}
		else
		if((womanScreamer == 1) && (toucheWoman == false))
		{
			GameObject.Find("act6_screamer2").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("chairs1").GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	void colOff()
	{
		GameObject.Find("window1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("window2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("altar").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("tumba").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("leftDoor").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("rightDoor").GetComponent<BoxCollider2D>().enabled = false;
		if((womanScreamer == 0) && (toucheWoman == false))
		{
			GameObject.Find("act6_screamer1").GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		if((womanScreamer == 1) && (toucheWoman == false))
		{
			GameObject.Find("act6_screamer2").GetComponent<BoxCollider2D>().enabled = false;
		}
		// Both chair rows are disabled whatever the figure state, unlike colOn, which enables only
		// one of them.
		GameObject.Find("chairs2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("chairs1").GetComponent<BoxCollider2D>().enabled = false;
	}
}
