/*
 * Saves and restores game progress through PlayerPrefs. savePosition is reached from menu's Save
 * button by a broadcast to the Loading object. It writes the current scene index, many static
 * progress fields held by other classes, and the inventory as six string slots. loadPosition reads
 * the same keys back into those statics, rebuilds the inventory list, fades the screen out and
 * loads the saved scene. The two methods must use identical key names, since a mismatched key
 * reads back as 0 or an empty string.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class load : MonoBehaviour {
	
	/// <summary>
	/// It is a coroutine only so the fade can play for half a second before the scene switches;
	/// every value is restored before the first yield.
	/// </summary>
	IEnumerator loadPosition () {
		// These two are reset to fixed values rather than read from storage, so after a load they
		// start the same way whatever the previous session left in them.
		elevatorScreamer.startEleScreamer=false;
		ChapelIn.womanScreamer=0;
		
		// GetInt returns 0 for a key that was never written, so loading with no save gives
		// savedLevel 0 and every flag 0, and build index 0 is the scene loaded. Statics outlive
		// the scene change, so objects in the new scene start with these restored values.
		controls.savedLevel = PlayerPrefs.GetInt("savedLevel");
		MainScript.GamePorgress = PlayerPrefs.GetInt("GamePorgress");
		but201.screpka = PlayerPrefs.GetInt("screpka");
		hall2.show202door = PlayerPrefs.GetInt("show202door");
		hall2.show203door = PlayerPrefs.GetInt("show203door");
		hall2.showLift = PlayerPrefs.GetInt("showLift");
		hall2.showStoika = PlayerPrefs.GetInt("showStoika");
		hall2.atmosCharge=PlayerPrefs.GetInt("atmosCharge");
		lampa.lampaLight = PlayerPrefs.GetInt("lampaLight");
		but203.findSecKey203 = PlayerPrefs.GetInt("findSecKey203");

		butBrokenCarIn.shadowInCar = PlayerPrefs.GetInt("shadowInCar");
		butCarOut.brokenWindow = PlayerPrefs.GetInt("brokenWindow");
		butBrokenCarIn.takeWire = PlayerPrefs.GetInt("takeWire");
		butCarBack.brokLight = PlayerPrefs.GetInt("brokLight");
		Lift1.oil = PlayerPrefs.GetInt("oil");
		Podval.knockPodval = PlayerPrefs.GetInt("knockPodval");
		Reception.openLockReception = PlayerPrefs.GetInt("openLockReception");
		kitchen.koffeStart = PlayerPrefs.GetInt("koffeStart");
		bedroom.clothing = PlayerPrefs.GetInt("clothing");
		toilet.rakovina = PlayerPrefs.GetInt("rakovina");
		toilet.washup = PlayerPrefs.GetInt("washup");
		toilet.catScream = PlayerPrefs.GetInt("catScream");
		Road.wantSleep = PlayerPrefs.GetInt("wantSleep");

		but302.photoCamera = PlayerPrefs.GetInt("photoCamera");
		Archive.numFile = PlayerPrefs.GetInt("numFile");
		Archive.takePhotoWoman = PlayerPrefs.GetInt("takePhotoWoman");
		ChapelWindow.windowWood = PlayerPrefs.GetInt("windowWood");
		KitchenChapel.potCapRemove = PlayerPrefs.GetInt("potCapRemove");
		Altar.crossTake = PlayerPrefs.GetInt("crossTake");
		Chulan.chulanPhoto = PlayerPrefs.GetInt("chulanPhoto");
		Barak.showHintAltar = PlayerPrefs.GetInt("showHintAltar");

		RoadFinal.podmoga = PlayerPrefs.GetInt("podmoga");
		but202.findSecKey202 = PlayerPrefs.GetInt("findSecKey202");


		Podval.lockPodval = PlayerPrefs.GetInt("lockPodval");
		Generator.gasNoil = PlayerPrefs.GetInt("gasNoil");
		Sklad.gasoline = PlayerPrefs.GetInt("gasoline");
		Sklad.openSkladBox = PlayerPrefs.GetInt("openSkladBox");
		Sklad.openSkladSafe = PlayerPrefs.GetInt("openSkladSafe");
		Janitor.toolboxTake = PlayerPrefs.GetInt("toolboxTake");
		Basement.showBasement = PlayerPrefs.GetInt("showBasement");
		Kabinet.cardTake = PlayerPrefs.GetInt("cardTake");
		BasementDoor.demienRun = PlayerPrefs.GetInt("demienRun");

		HospitalLeft.hearScream = PlayerPrefs.GetInt("hearScream");
		HospitalLeft.takeWire2 = PlayerPrefs.GetInt("takeWire2");
		LiftIn1.stageNum = PlayerPrefs.GetInt("stageNum");
		LiftIn1.gasButton = PlayerPrefs.GetInt("gasButton");

		print("GamePorgress "+MainScript.GamePorgress);





		//Инвенторий Бэкап	
		inventory.invObjName1 = PlayerPrefs.GetString("invObjName1");
		inventory.invObjName2 = PlayerPrefs.GetString("invObjName2");			
		inventory.invObjName3 = PlayerPrefs.GetString("invObjName3");			
		inventory.invObjName4 = PlayerPrefs.GetString("invObjName4");			
		inventory.invObjName5 = PlayerPrefs.GetString("invObjName5");			
		inventory.invObjName6 = PlayerPrefs.GetString("invObjName6");			
		
		// The list is cleared first so items from the running session are not kept beside the
		// loaded ones.
		inventory.invList.Clear();
		
		// Empty slots are skipped. Each entry keeps its slot number, and since savePosition packs
		// the list from slot 1, two saved items come back as entries 1 and 2. A missing key reads
		// as an empty string and is skipped too.
		if(inventory.invObjName1 != null && inventory.invObjName1 != string.Empty){		
			inventory.invList.Add (new invBase (1, inventory.invObjName1));		
		}
		
		if(inventory.invObjName2 != null && inventory.invObjName2 != string.Empty){		
			inventory.invList.Add (new invBase (2, inventory.invObjName2));		
		}
		
		if(inventory.invObjName3 != null && inventory.invObjName3 != string.Empty){		
			inventory.invList.Add (new invBase (3, inventory.invObjName3));		
		}
		
		if(inventory.invObjName4 != null && inventory.invObjName4 != string.Empty){		
			inventory.invList.Add (new invBase (4, inventory.invObjName4));		
		}
		
		if(inventory.invObjName5 != null && inventory.invObjName5 != string.Empty){		
			inventory.invList.Add (new invBase (5, inventory.invObjName5));		
		}
		
		if(inventory.invObjName6 != null && inventory.invObjName6 != string.Empty){		
			inventory.invList.Add (new invBase (6, inventory.invObjName6));		
		}


		




		// The half-second wait lets the ScaneOut animation play before the scene is replaced.
		GameObject.Find("Black").GetComponent<Animation>().Play("ScaneOut");
		yield return new WaitForSeconds(0.5f);

		// savedLevel holds controls.loadedLevel as it was at save time, so this returns to the
		// scene the player saved in.
		SceneManager.LoadScene(controls.savedLevel);	


	}



	/// <summary>
	/// It is public so the BroadcastMessage in menu can call it. That broadcast needs no receiver,
	/// so if this component is not on the Loading object or its children, nothing is saved and no
	/// error appears.
	/// </summary>
	public void savePosition() {
		controls.savedLevel = controls.loadedLevel;
		MainScript.CreateLoad = 1;
		PlayerPrefs.SetInt("CreateLoad", MainScript.CreateLoad);	

		// Each key here must match the name loadPosition reads; the order of the writes does not
		// matter.
		PlayerPrefs.SetInt("savedLevel", controls.savedLevel);	
		PlayerPrefs.SetInt("GamePorgress",MainScript.GamePorgress);
		PlayerPrefs.SetInt("screpka", but201.screpka);	
		PlayerPrefs.SetInt("show202door", hall2.show202door);	
		PlayerPrefs.SetInt("show203door", hall2.show203door);	
		PlayerPrefs.SetInt("showLift", hall2.showLift);	
		PlayerPrefs.SetInt("showStoika", hall2.showStoika);	
		PlayerPrefs.SetInt("atmosCharge", hall2.atmosCharge);	
		PlayerPrefs.SetInt("lampaLight", lampa.lampaLight);	
		PlayerPrefs.SetInt("findSecKey203", but203.findSecKey203);	

		PlayerPrefs.SetInt("shadowInCar", butBrokenCarIn.shadowInCar);
		PlayerPrefs.SetInt("brokenWindow", butCarOut.brokenWindow);	
		PlayerPrefs.SetInt("takeWire", butBrokenCarIn.takeWire);
		PlayerPrefs.SetInt("brokLight", butCarBack.brokLight);
		PlayerPrefs.SetInt("oil", Lift1.oil);
		PlayerPrefs.SetInt("knockPodval", Podval.knockPodval);
		PlayerPrefs.SetInt("openLockReception", Reception.openLockReception);	
		PlayerPrefs.SetInt("koffeStart", kitchen.koffeStart);	
		PlayerPrefs.SetInt("clothing", bedroom.clothing);	
		PlayerPrefs.SetInt("rakovina", toilet.rakovina);	
		PlayerPrefs.SetInt("washup", toilet.washup);	
		PlayerPrefs.SetInt("catScream", toilet.catScream);	

		PlayerPrefs.SetInt("photoCamera", but302.photoCamera);	
		PlayerPrefs.SetInt("numFile", Archive.numFile);	
		PlayerPrefs.SetInt("takePhotoWoman", Archive.takePhotoWoman);
		PlayerPrefs.SetInt("wantSleep", Road.wantSleep);

		PlayerPrefs.SetInt("windowWood", ChapelWindow.windowWood);	
		PlayerPrefs.SetInt("potCapRemove", KitchenChapel.potCapRemove);	
		PlayerPrefs.SetInt("crossTake", Altar.crossTake);	
		PlayerPrefs.SetInt("chulanPhoto", Chulan.chulanPhoto);	
		PlayerPrefs.SetInt("showHintAltar", Barak.showHintAltar);


		
		PlayerPrefs.SetInt("findSecKey202", but202.findSecKey202);	
		PlayerPrefs.SetInt("lockPodval", Podval.lockPodval);	




		PlayerPrefs.SetInt("gasNoil", Generator.gasNoil);	
		PlayerPrefs.SetInt("gasoline", Sklad.gasoline);	
		PlayerPrefs.SetInt("openSkladBox", Sklad.openSkladBox);	
		PlayerPrefs.SetInt("openSkladSafe", Sklad.openSkladSafe);
		PlayerPrefs.SetInt("toolboxTake", Janitor.toolboxTake);	
		PlayerPrefs.SetInt("showBasement", Basement.showBasement);	
		PlayerPrefs.SetInt("cardTake", Kabinet.cardTake);	


		PlayerPrefs.SetInt("podmoga", RoadFinal.podmoga);	
		PlayerPrefs.SetInt("demienRun", BasementDoor.demienRun);	

		PlayerPrefs.SetInt("hearScream", HospitalLeft.hearScream);	
		PlayerPrefs.SetInt("takeWire2", HospitalLeft.takeWire2); 
		PlayerPrefs.SetInt("stageNum", LiftIn1.stageNum); 
		PlayerPrefs.SetInt("gasButton", LiftIn1.gasButton);




		//Инвентарий Бэкап
		for (int i = 0; i < 6;i++) {

			
			// Each pass writes slot i + 1 from list element i, or an empty string once i reaches
			// Count, which also keeps the index in range. With three items, slots 4 to 6 are
			// overwritten with empty strings, so names from an earlier, larger save cannot come
			// back on load. Items past the sixth are not saved.
			if(i == 0){
				if(inventory.invList.Count < 1){
					PlayerPrefs.SetString("invObjName1", string.Empty);
				}
				else{
					PlayerPrefs.SetString("invObjName1", inventory.invList[i].invObjName);
				}
				
				
			}
			else if(i == 1){
				if(inventory.invList.Count < 2){
					PlayerPrefs.SetString("invObjName2", string.Empty);
				}
				else{
					PlayerPrefs.SetString("invObjName2", inventory.invList[i].invObjName);
				}
				
				
			}
			
			else if(i == 2){
				if(inventory.invList.Count < 3){
					PlayerPrefs.SetString("invObjName3", string.Empty);
				}
				else{	
					PlayerPrefs.SetString("invObjName3", inventory.invList[i].invObjName);
				}
				
				
			}
			
			else if(i == 3){
				if(inventory.invList.Count < 4){
					PlayerPrefs.SetString("invObjName4", string.Empty);
				}
				else{
					PlayerPrefs.SetString("invObjName4", inventory.invList[i].invObjName);
				}
				
				
			}
			
			else if(i == 4){
				if(inventory.invList.Count < 5){
					PlayerPrefs.SetString("invObjName5", string.Empty);
				}
				else{
					PlayerPrefs.SetString("invObjName5", inventory.invList[i].invObjName);
				}
				
				
			}
			
			else if(i == 5){
				if(inventory.invList.Count < 6){
					PlayerPrefs.SetString("invObjName6", string.Empty);
				}
				else{
					PlayerPrefs.SetString("invObjName6", inventory.invList[i].invObjName);
				}
				
				
			}
		
			
		}
	}
}
