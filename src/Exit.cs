/*
 * Sets up the exit hall when the scene loads and drives the TV close-up. Start plays the fade-in,
 * then fills the shared control panel through BroadcastMessage. Above progress 66 it sends one
 * text and a sixth button, and below 67 another text. In every case it sends a second button and
 * asks the background sound object to Check. showTelek and colSwitch flip the TV close-up parts
 * and the room hotspot colliders, and exitTouch and telekTouch call both together when the
 * close-up opens and closes. telekCode and telekOn are static state that telekTouch reads and
 * writes.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	GameObject.Find ("Black").GetComponent<Animation>().Play("ScaneIn");
		if(MainScript.GamePorgress>66)
		{
		// Each button payload is a two-element array, the localized label and a target string,
		// sent to the panel as one message argument.
		object[] but6={LocalizationManager.instance.GetLocalizedValue("but_exit"),"HospitalIn(52)"};
		GameObject.Find("ContrlPanel").BroadcastMessage("changeText",LocalizationManager.instance.GetLocalizedValue("exit_text1"),SendMessageOptions.DontRequireReceiver);
		GameObject.Find("ContrlPanel").BroadcastMessage("showBut6",but6,SendMessageOptions.DontRequireReceiver);
		}
		if( MainScript.GamePorgress<67)
		{
			GameObject.Find ("ContrlPanel").BroadcastMessage ( "changeText", LocalizationManager.instance.GetLocalizedValue ( "exit_text2" ), SendMessageOptions.DontRequireReceiver );
		}
		object[] but2={LocalizationManager.instance.GetLocalizedValue("ladderOut2_but4"),"Hall1(18)"};
		GameObject.Find( "ContrlPanel" ).BroadcastMessage( "showBut2", but2, SendMessageOptions.DontRequireReceiver );
		GameObject.FindWithTag("FonSound").BroadcastMessage("Check",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Digits entered on the TV buttons; telekTouch appends one per press and clears it when the
	/// set is switched off or when four digits are reached.
	/// </summary>
	public static string telekCode=string.Empty;
	/// <summary>
	/// 1 while the TV is switched on and 0 otherwise; only telekTouch changes it.
	/// </summary>
	public static int telekOn;
	public void showTelek()
	{
		// isVisible reports whether a camera currently renders the sprite, not the enabled flag,
		// so each renderer is enabled when it is off screen and disabled when it is on screen; the
		// next call flips it back.
		GameObject.Find("telekFull").GetComponent<SpriteRenderer>().enabled=!GameObject.Find("telekFull").GetComponent<SpriteRenderer>().isVisible;
		for(int i=1;i<9;i++)
		{
		// Covers telekBut1 to telekBut8; each button's collider is inverted from
		// isActiveAndEnabled, so it takes clicks only while its sprite is toggled on.
		GameObject.Find("telekBut"+i).GetComponent<SpriteRenderer>().enabled=!GameObject.Find("telekBut"+i).GetComponent<SpriteRenderer>().isVisible;
		GameObject.Find("telekBut"+i).GetComponent<BoxCollider2D>().enabled=!GameObject.Find("telekBut"+i).GetComponent<BoxCollider2D>().isActiveAndEnabled;
		}
		GameObject.Find ("telekScreen").GetComponent<SpriteRenderer>().enabled=!GameObject.Find("telekScreen").GetComponent<SpriteRenderer>().isVisible;
		GameObject.Find ("telekTrigger").GetComponent<SpriteRenderer>().enabled=!GameObject.Find("telekTrigger").GetComponent<SpriteRenderer>().isVisible;
		GameObject.Find ("telekTrigger").GetComponent<BoxCollider2D>().enabled=!GameObject.Find("telekTrigger").GetComponent<BoxCollider2D>().isActiveAndEnabled;
		GameObject.Find ("telekClose").GetComponent<PolygonCollider2D>().enabled=!GameObject.Find("telekClose").GetComponent<PolygonCollider2D>().isActiveAndEnabled;
	}
    /// <summary>
    /// This method is private, but it is reached by name through BroadcastMessage on the Script
    /// object. It inverts the six room hotspot colliders so they are toggled off under the TV
    /// close-up and back on when it closes.
    /// </summary>
    private void colSwitch()
    {
        GameObject.Find("divan").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("divan").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("telek").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("telek").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("tumba").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("tumba").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("oknoRight").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("oknoRight").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("oknoLeft").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("oknoLeft").GetComponent<BoxCollider2D>().isActiveAndEnabled;
        GameObject.Find("door").GetComponent<BoxCollider2D>().enabled = !GameObject.Find("door").GetComponent<BoxCollider2D>().isActiveAndEnabled;
    }
}
