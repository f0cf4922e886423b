/*
 * Keeps a single rain object across scene loads and destroys any later duplicates.
 */
using UnityEngine;

public class rainLoop : MonoBehaviour 
{
	static rainLoop _instance;
	void Awake () 
	{
		if(!_instance)
		{
			_instance = this;
		}
		else
		{
			Destroy(gameObject);	
		}
		DontDestroyOnLoad(gameObject);
	}
}
