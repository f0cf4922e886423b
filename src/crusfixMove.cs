/*
 * Turns the crucifix one position per click and reports the new position to checkCode. count
 * starts at 6 and each turn is 15 steps of -2°, i.e. 30°. It wraps from 12 to 1, so twelve turns
 * make a full circle and return it to 6. rotateNull turns it back to 6 without passing the 12-to-1
 * wrap and then resets count.
 */
using UnityEngine;
using System.Collections;

public class crusfixMove : MonoBehaviour {

	int count = 6;

	private void OnMouseDown ()
	{
		// The collider stays off until the turn ends, so clicks cannot overlap turns or skip a
		// reported position.
		GetComponent<BoxCollider2D>().enabled = false;
		StartCoroutine ("rotateCrus");

		int rnd = Random.Range (1, 3);
		print ("stone"+rnd);
		GameObject.Find ("stone"+rnd).GetComponent<AudioSource> ().Play ();
	}

	IEnumerator rotateCrus ()
	{
		for (int i = 0; i < 15; i++)
		{
			GetComponent<Transform>().Rotate(0,0,-2);
			yield return new WaitForSeconds (0.01f);
		}

		count++;
		if (count == 13)
		{
			count = 1;
		}
		GameObject.Find ("checkCode").BroadcastMessage ("code", count, SendMessageOptions.DontRequireReceiver);

		GetComponent<BoxCollider2D>().enabled = true;

	}

	IEnumerator rotateNull ()
	{
		GetComponent<BoxCollider2D>().enabled = false;

		if (count > 6)
		{
			// Each position is 30°, so 10 steps of 3° per position; e.g. count 9 gives 30 steps,
			// turning 90° back the other way.
			for (int i = 0; i < 10*(count-6); i++)
			{
				GetComponent<Transform>().Rotate(0,0,3);
				yield return new WaitForSeconds (0.01f);
			}
		}
		else if (count < 6)
		{
			for (int i = 0; i < 10*(6-count); i++)
			{
				GetComponent<Transform>().Rotate(0,0,-3);
				yield return new WaitForSeconds (0.01f);
			}
		}

		count = 6;

		GetComponent<BoxCollider2D>().enabled = true;
	}

}
