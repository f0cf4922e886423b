using UnityEngine;

/// <summary>
/// Viewer for the open case file; a shared toggle chooses between show and hide for either picture.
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
				// One flag serves both pictures, so after showing pic1 the next tap on pic2 plays
				// hidePic2.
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
