/*
 * Loads key–value text for one language from a JSON resource under Languages and serves it by key
 * from a single instance that is kept across scenes. LoadLocalizedText must run before
 * GetLocalizedValue, because the dictionary stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LocalizationItem {
	public string key;
	public string value;
}

[System.Serializable]
public class LocalizationData {
	public LocalizationItem[] items;
}

public class LocalizationManager : MonoBehaviour {
	
	public static LocalizationManager instance;
	Dictionary<string, string> localizedText;
	bool isReady = false;
	string missingTextString = "Localized text not found";

	void Awake () {
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy (gameObject);

		DontDestroyOnLoad (gameObject);
	}

	public void LoadLocalizedText(string fileName){
		localizedText = new Dictionary<string, string> ();

		TextAsset db = Resources.Load ("Languages/" + fileName) as TextAsset;
		string str = db.ToString();
		LocalizationData loadedData = JsonUtility.FromJson<LocalizationData> (str);

		for(int i = 0; i < loadedData.items.Length; i++){
			// Dictionary.Add throws on a repeated key, so keys in the file must be unique.
			localizedText.Add (loadedData.items [i].key, loadedData.items [i].value);
		}

		isReady = true;
	}

	public string GetLocalizedValue(string key){
		// Unknown keys return the fallback text instead of throwing.
		string result = missingTextString;
		if (localizedText.ContainsKey(key))
		{
			result = localizedText[key];
		}

		return result;
	}

	public bool GetIsReady(){
		return isReady;
	}

}
