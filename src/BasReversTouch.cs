/*
 * Shows the hall0_text27 line in the control panel when the object named detective is tapped; taps
 * on any other object carrying this script do nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using SimpleJSON;

public class BasReversTouch : MonoBehaviour
{
	void OnMouseDown(){
		if(gameObject.name == "detective"){
			GameObject.Find ("ContrlPanel").BroadcastMessage ("changeText", LocalizationManager.instance.GetLocalizedValue("hall0_text27"), SendMessageOptions.DontRequireReceiver);
		}
	}
}
