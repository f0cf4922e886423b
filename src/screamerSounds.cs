/*
 * Plays the screamer's sounds. Each roar plays footsteps plus a growl chosen by how many times
 * roar has been called.
 */
using UnityEngine;

public class screamerSounds : MonoBehaviour {

	int count;

	public void roar()
	{
		GameObject.Find ("steps").GetComponent<AudioSource>().Play();
		// Calls 1, 2 and 3 play rawr1, rawr2 and rawr3. Every later call repeats rawr3.
		if(count == 0)
		{
			GameObject.Find ("rawr1").GetComponent<AudioSource>().Play();
		}
		else if(count == 1)
		{
			GameObject.Find ("rawr2").GetComponent<AudioSource>().Play();
		}
		else
		{
			GameObject.Find ("rawr3").GetComponent<AudioSource>().Play();
		}
		
		count++;
	}
	
	public void order()
	{
		GetComponent<SpriteRenderer>().sortingOrder=4;
		GetComponent<Animation>().Play("bearRotate");
	}
}
