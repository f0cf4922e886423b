/*
 * Runs the TV close-up. One component sits on the power trigger, the close area and the eight
 * numbered buttons, and OnMouseDown branches on the object's name. Power state lives in
 * Exit.telekOn and typed digits in Exit.telekCode, so all instances share them. On the fourth
 * digit the set locks its trigger and close colliders, then shows the story picture or the scare
 * depending on the code. Two seconds later timeScreamer unlocks them and switches the set off
 * through triggerOff.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;

public class telekTouch : MonoBehaviour {
	/// <summary>
	/// True while this button is drawn pressed; it is used only on the telekBut objects.
	/// </summary>
	public bool but;
	void OnMouseDown () 
	{
		if(name=="telekTrigger")
		{
			if(Exit.telekOn==0)
			{
				Exit.telekOn=1;
				GameObject.Find("telekOn").GetComponent<AudioSource>().Play();
				// Turning on rotates the knob by -90 degrees and triggerOff rotates it back by 90,
				// so on and off must alternate to keep the knob aligned.
				GameObject.Find("telekTrigger").GetComponent<Transform>().Rotate(0,0,-90);
				// Random.Range with integers excludes the upper bound, so rnd is 1, 2 or 3,
				// picking one of three noise sprites.
				int rnd=Random.Range (1,4);
				GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_noise"+rnd);
				GameObject.Find("telekNoise").GetComponent<AudioSource>().Play();
			}
			else
				triggerOff();
		}
		else if(name=="telekClose")
		{
			GameObject.Find("Script").GetComponent<Exit>().showTelek();
            GameObject.Find("Script").BroadcastMessage( "colSwitch", SendMessageOptions.DontRequireReceiver );
            GameObject.Find("ContrlPanel").BroadcastMessage ( "ShowControls", SendMessageOptions.DontRequireReceiver );
			// Closing while the set is on also resets power, code and buttons through the
			// trigger's own triggerOff.
			if(Exit.telekOn==1){GameObject.Find("telekTrigger").GetComponent<telekTouch>().triggerOff();}
			if(MainScript.GamePorgress>66)
			GameObject.Find("ContrlPanel").BroadcastMessage("Showbut",6,SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ContrlPanel").BroadcastMessage("Showbut",2,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			GameObject.Find("telekPushBut").GetComponent<AudioSource>().Play();
			// Pressing an already pressed button on a running set releases it and changes the
			// noise frame, without adding a digit.
			if(but&&Exit.telekOn==1)
			{
				but=false;
				gameObject.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_button_up");
				int rnd=Random.Range (1,4);
				GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_noise"+rnd);
			}
			else
			{
				but=true;
				gameObject.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_button_down");
					if(Exit.telekOn==0)
					{
						// With the set off, a press only animates: the coroutine, started by its
						// method name, releases the button after 0.25 seconds and records nothing.
						StartCoroutine("time");
					}
					else
					{
						int rnd=Random.Range (1,4);
						GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_noise"+rnd);
						GameObject.Find("telekNoise").GetComponent<AudioSource>().Play();
							// Pressing one button releases the other seven, so at most one button
							// stays drawn pressed.
							for(int i=1;i<9;i++)
							{
								if(name!="telekBut"+i)	
								{
									GameObject.Find("telekBut"+i).GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_button_up");
									GameObject.Find("telekBut"+i).GetComponent<telekTouch>().but=false;
								}
								else
								{
									// i is a single digit from 1 to 8, so each press lengthens the
									// code by one character; pressing telekBut1, telekBut8,
									// telekBut1 and telekBut2 in turn builds 1812.
									Exit.telekCode+=i;
								}
							}
					}
			}
				// Checked after every press; the fourth digit ends entry.
				if(Exit.telekCode.Length==4)
				{
				// Trigger and close are locked so the result cannot be interrupted during the
				// two-second wait.
				GameObject.Find("telekTrigger").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find ("telekClose").GetComponent<PolygonCollider2D>().enabled=false;
				string enteredCode=Exit.telekCode;
				// State is cleared before the comparison, so enteredCode holds the only copy of
				// the digits.
				Exit.telekOn=0;
				Exit.telekCode=string.Empty;
				
				// Only this exact sequence shows the story picture and stops the noise; any other
				// four digits play the scare animation and sound.
				if (enteredCode == "1812" )
				{
					Analytics.CustomEvent("act3TVsetEasterEgg");
					GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_story");
					GameObject.Find("telekNoise").GetComponent<AudioSource>().Stop();
						Exit.telekCode = string.Empty;
				}
				else
				{
					Analytics.CustomEvent("act3ScreamerTVset");
					GameObject.Find("telekScreamer").GetComponent<Animation>().Play();
					GameObject.Find("telekScream").GetComponent<AudioSource>().Play();
				}
					
				// Runs for either outcome; the screen keeps the result until the coroutine resets
				// the set.
				StartCoroutine("timeScreamer");
				}
		}
	}
	/// <summary>
	/// Returns the set to its off state: it clears power and code, rotates the knob back, blanks
	/// the screen, releases all eight buttons and stops the noise. The trigger, the close area and
	/// timeScreamer all use it.
	/// </summary>
	public void triggerOff()
	{
		Exit.telekOn=0;
		GameObject.Find("telekOff").GetComponent<AudioSource>().Play();
		GameObject.Find("telekTrigger").GetComponent<Transform>().Rotate(0,0,90); 
		GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_empty");
		Exit.telekCode=string.Empty;
		for(int i=1;i<9;i++)
		{
			GameObject.Find("telekBut"+i).GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_button_up");
			GameObject.Find("telekBut"+i).GetComponent<telekTouch>().but=false;
		}
		GameObject.Find("telekNoise").GetComponent<AudioSource>().Stop();
	}
	IEnumerator time ( )
	{   yield return new WaitForSeconds ( 0.25f );
		but=false;
		gameObject.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Hospital/Act3/Exit/Pic/act8_tvset_button_up");
	}
	/// <summary>
	/// Re-enables the colliders locked at four digits, then calls triggerOff, whose +90 rotation
	/// undoes the -90 applied when the set was turned on.
	/// </summary>
	IEnumerator timeScreamer ( )
	{   yield return new WaitForSeconds ( 2f );
		GameObject.Find("telekTrigger").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find ("telekClose").GetComponent<PolygonCollider2D>().enabled=true;
		triggerOff();
	}
}
