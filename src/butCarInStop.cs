/*
 * Runs the stopped-car scene and its engine-start minigame. Start shows the opening line and a
 * button leading to CarOut(13). Only on first arrival (progress below 10) does it raise progress
 * to 10 and play the stopping sound. startEngine is reached by the key-turn broadcast from
 * butCarInStopTouch and starts runGame. runGame spawns gamePref twelve times and then checks the
 * static count: 11 or more leads to goAway, and fewer calls Death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;


public class butCarInStop : MonoBehaviour {

	/// <summary>
	/// This prefab is instantiated once in each round of runGame.
	/// </summary>
	public GameObject gamePref;
	/// <summary>
	/// This is static, so it is shared by all instances and lasts across scene loads; runGame sets
	/// it back to 0 as each engine game starts.
	/// </summary>
	public static int count=0;

	// Use this for initialization
	void Start () 
	{
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneIn");
		
		
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("detective1_text7"), SendMessageOptions.DontRequireReceiver);
		// The button label and the target scene name are sent together as one object array.
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut3",new object[]{LocalizationManager.instance.GetLocalizedValue("detective1_but1"),"CarOut(13)"}, SendMessageOptions.DontRequireReceiver);

	if(MainScript.GamePorgress<10)
			{
				MainScript.GamePorgress=10;
				GameObject.Find("carStop").GetComponent<AudioSource>().Play();
			}

		GameObject.FindWithTag("FonSound").BroadcastMessage ("Check",SendMessageOptions.DontRequireReceiver);
	}
	
	void startEngine()
	{
		GameObject.Find("startEngine").GetComponent<AudioSource>().Play();
		GameObject.Find("buildup").GetComponent<AudioSource>().Play();
		GameObject.Find("key").GetComponent<Animation>().Play("keyRotate");

		GameObject.Find("gameText").GetComponent<Animation>().Play();
		
		GameObject.Find ("Screamer").GetComponent<Animation>().Play("bearSreamer");
		StartCoroutine("runGame");
	}
	
	IEnumerator runGame()
	{
		Analytics.CustomEvent("act2StartAwayGame");
		count=0;
		yield return new WaitForSeconds(2);
		// Twelve spawns come 0.5 to 2 s apart. The screamer switches animation at rounds 4 and 8.
		for(int i=0; i< 12; i++)
		{
			if (i==4)
			{
				GameObject.Find ("Screamer").GetComponent<Animation>().Play("bearSreamer2");
			}
			else if (i==8)
			{
				GameObject.Find ("Screamer").GetComponent<Animation>().Play("bearSreamer3");
			}
			Instantiate(gamePref);
			yield return new WaitForSeconds(Random.Range(0.5f,2f));
		}
		
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("gameText").gameObject);
		GameObject.Find("startEngine").GetComponent<AudioSource>().Stop();
		
		// Winning needs count of at least 11 after all twelve spawns. For example, 10 calls Death,
		// while 11 or 12 starts goAway.
		if(count<11)
		{
			Analytics.CustomEvent("act2LoseAwayGame");
			GameObject.Find("bearHead").GetComponent<Animation>().Play();
			GameObject.Find("scream").GetComponent<AudioSource>().Play();
			
			
			yield return new WaitForSeconds(1.6f);
			GameObject.Find("ContrlPanel").BroadcastMessage("Death", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Analytics.CustomEvent("act2WinAwayGame");
			StartCoroutine("goAway");
			GameObject.Find("endEngine").GetComponent<AudioSource>().Play();
		}
	}
	
	IEnumerator goAway()
	{
		GameObject.Find("key").GetComponent<Animation>().Play("keyOff");
		
		
		yield return new WaitForSeconds(2);
		MainScript.GamePorgress=19;
		GameObject.Find("goAway").GetComponent<AudioSource>().Play();
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");

		yield return new WaitForSeconds(10);
		
		// In the full game this goes to the act chooser with act 3. Otherwise it saves level 59
		// and shows the buy screen.
		if(MainScript.fullGame==1)
		{
			MainScript.ChooseAct=3;
			SceneManager.LoadScene("ActChange");
		}
		else
		{
			PlayerPrefs.SetInt("savedLevel",59);
			SceneManager.LoadScene("BuyScreen");
		}



	}

}
