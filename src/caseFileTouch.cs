using UnityEngine;

/// <summary>
/// Viewer for the open case file; a toggle on each picture chooses between show and hide.
/// </summary>
public class caseFileTouch : MonoBehaviour {

	bool showpic;
	void OnMouseDown () 
	{
		if(gameObject.name == "fileOpen")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{		
				GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
				GameObject.Find("fileOpen").GetComponent<Animation>().Play("hideFile");
				GameObject.Find("Script").BroadcastMessage("colOn",SendMessageOptions.DontRequireReceiver);
				GameObject.Find("ContrlPanel").BroadcastMessage("blurOff", SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		if(gameObject.name == "pic1")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{
				GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
				if(!showpic)
				{
					GameObject.Find("fileOpen").GetComponent<Animation>().Play("showPic1");				
				}
				else
				{
					GameObject.Find("fileOpen").GetComponent<Animation>().Play("hidePic1");			
				}
				// Each picture carries its own copy of this script, so each keeps its own flag.
				showpic = !showpic;
			}
		}
		else
		if(gameObject.name == "pic2")
		{
			if((inventory.invObjName == string.Empty) || (inventory.invObjName == null))
			{
				GameObject.Find("paperflip").GetComponent<AudioSource>().Play();
				if(!showpic)
				{
					GameObject.Find("fileOpen").GetComponent<Animation>().Play("showPic2");				
				}
				else
				{
					GameObject.Find("fileOpen").GetComponent<Animation>().Play("hidePic2");			
				}
				showpic = !showpic;
			}
		}
	}
}
