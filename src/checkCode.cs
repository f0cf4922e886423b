/*
 * Checks a code built from crucifix positions. crusfixMove reports its position through code, and
 * each click here appends that position to the guess. A match sets the altar's cross stage to 2,
 * while four clicks without a match reset the guess and send the crucifix back.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Analytics;

public class checkCode : MonoBehaviour {

	private string gues = "";
	private int count;
	private int tryNum= 0;

	void OnMouseDown ()
	{
		tryNum++;
		// Positions run from 1 to 12 and are appended as text, so 3 then 12 gives "312"; count
		// stays 0 until the first report.
		gues = gues + count.ToString ();
		GameObject.Find ("pushBut").GetComponent<AudioSource> ().Play ();

		if (gues == "1656")
		{
			Analytics.CustomEvent ("act6GuesCodeAltar");
			Altar.crossTake = 2;
			GameObject.Find ("ContrlPanel").BroadcastMessage("changeText", LocalizationManager.instance.GetLocalizedValue("detective3_text43"), SendMessageOptions.DontRequireReceiver);
			GameObject.Find ("crusFall").GetComponent<AudioSource> ().Play ();
		}
		else if (tryNum == 4)
		{
			Analytics.CustomEvent ("act6WrongCodeAltar");
			tryNum = 0;
			gues = "";
			// 0 means no turn has been reported and 6 is the crucifix's resting value, so neither
			// case asks for a turn back.
			if (count != 0 && count != 6)
			{
				GameObject.Find ("crusfix").BroadcastMessage("rotateNull", count, SendMessageOptions.DontRequireReceiver);
				int rnd = Random.Range (1, 3);
				GameObject.Find ("stone"+rnd).GetComponent<AudioSource> ().Play ();

			}
		}
	}

	void code(int num)
	{
		count = num;
	}
}
