/*
 * Shows an act title card and starts the chosen act by resetting the game's shared static state
 * and loading that act's first scene. Start fills the heading, card sprite and hero name from
 * MainScript.ChooseAct, then pings the background-sound object. changeAct raises and saves the
 * furthest unlocked act, then runs the one branch for ChooseAct. That branch clears the inventory,
 * sets MainScript.GamePorgress, writes flags held as static fields on many scene classes, restores
 * some flags from PlayerPrefs, and loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class actChange : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // The heading joins the localized "act" text, a dot, the act number, a space and the
        // localized "act<N>_name" text; for ChooseAct 3 it reads keys "act" and "act3_name".
        GameObject.Find("actName").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("act") + "."  + MainScript.ChooseAct + " " + 
        LocalizationManager.instance.GetLocalizedValue("act" + MainScript.ChooseAct + "_name");
        // Only acts 1, 3, 5 and 7 get the ace card and the "demien" text. Every other value,
        // including 2, 4, 6, 8 or anything out of range, takes the else branch.
        if (MainScript.ChooseAct == 1 || MainScript.ChooseAct == 3 || MainScript.ChooseAct == 5 || MainScript.ChooseAct == 7) {            
            GameObject.Find("card").GetComponent<Image>().sprite = Resources.Load<Sprite>("ActChange/act_ace");
            GameObject.Find("heroName").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("demien");
        }
        else {
            GameObject.Find("card").GetComponent<Image>().sprite = Resources.Load<Sprite>("ActChange/act_jack");     
        	GameObject.Find("heroName").GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue("din");
        }

        // DontRequireReceiver keeps the broadcast from raising an error when no component handles
        // "Check". FindWithTag returns null if no object carries the "FonSound" tag, and the call
        // would then throw.
        GameObject.FindWithTag("FonSound").BroadcastMessage("Check", SendMessageOptions.DontRequireReceiver);
    }
	
    public void changeAct() {
        // OpenAct only ever rises. Replaying an earlier act leaves it alone: with OpenAct 5 and
        // ChooseAct 3, it stays 5.
        if(MainScript.OpenAct < MainScript.ChooseAct)
        {
          MainScript.OpenAct = MainScript.ChooseAct;
          // Saved under "OpenAct" so the unlock survives a restart; PlayerPrefs.Save is not called
          // here.
          PlayerPrefs.SetInt("OpenAct", MainScript.OpenAct);
        }
        //старт просто со старта серии, все переменные и инвентарь обнуляем
        
        if(MainScript.ChooseAct == 1) {
          // Every branch empties the inventory first, so each act starts from its own fixed item
          // list rather than whatever was carried.
          inventory.invList.Clear();
          MainScript.GamePorgress = 0;          
          inventory.flashLightOn = 0;
          but201.screpka = 0;    
          but203.findSecKey203 = 0;
          hall2.atmosCharge = 0;
          hall2.show202door = 0;
          hall2.showLift = 0;
          hall2.showStoika = 0;
          hall2.show203door = 0;              
          // Act 1 forces lampaLight to 0, while acts 3, 5 and 7 refill it from PlayerPrefs
          // instead.
          lampa.lampaLight = 0;
          
          SceneManager.LoadScene("Intro");
        }
        if(MainScript.ChooseAct == 2) {
          inventory.invList.Clear();
          MainScript.GamePorgress = 9;
          inventory.flashLightOn = 0;
          butBrokenCarIn.shadowInCar = 0;
          butBrokenCarIn.takeWire = 0;
          butCarBack.brokLight = 0;
          butCarOut.brokenWindow = 0; 

          SceneManager.LoadScene("CarIn(11)");
        }
        if(MainScript.ChooseAct == 3) {
          inventory.invList.Clear();
          MainScript.GamePorgress = 19;
          inventory.flashLightOn = 0;
          Lift1.oil = 0;
          Reception.openLockReception = 0;
          Podval.knockPodval = 0;
          but203.findSecKey203 = 0;
          // These hall2 flags are 1 for acts 3, 5 and 7 but 0 for act 1.
          hall2.atmosCharge = 1;
          hall2.show202door = 1;
          hall2.showLift = 1;
          hall2.showStoika = 1;
          hall2.show203door = 1;
          // A flag is read back from PlayerPrefs only while its in-memory value is 0, so a nonzero
          // value already set this session wins. PlayerPrefs.GetInt returns 0 for a missing key,
          // so the flag then stays 0.
          if(lampa.lampaLight == 0) {lampa.lampaLight = PlayerPrefs.GetInt("lampaLight");}

          SceneManager.LoadScene("LadderIn1(16)");
        }
        if(MainScript.ChooseAct == 4) {
          inventory.invList.Clear();
          MainScript.GamePorgress = 23;
          inventory.flashLightOn = 0;
          kitchen.koffeStart = 0;
          bedroom.clothing = 0;
          toilet.rakovina = 0;
          toilet.washup = 0;
          toilet.catScream = 0;
          Road.wantSleep = 0;
          
          SceneManager.LoadScene("DetLadder(24)");
        }
        if(MainScript.ChooseAct == 5) {
          inventory.invList.Clear();
          // After Clear, Count+1 makes the first item's id 1. In act 7 later items get 2, 3 and 4
          // in order, depending on which optional items are added.
          inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_oil"));        
          MainScript.GamePorgress = 26;
          inventory.flashLightOn = 0;
          but302.photoCamera = 0;
          //пленки в фотике 102 и 103
          Archive.numFile = 0;
          Archive.takePhotoWoman = 0;
          but203.findSecKey203 = 0;
          Lift1.oil = 1;
          hall2.atmosCharge = 1;
          hall2.show202door = 1;
          hall2.showLift = 1;
          hall2.showStoika = 1;
          hall2.show203door = 1;
          // Only act 5 sets LiftIn1.stageNum.
          LiftIn1.stageNum = 3; 
          if(Reception.openLockReception == 0) {Reception.openLockReception = PlayerPrefs.GetInt("openLockReception");}
          if(Podval.knockPodval == 0) {Podval.knockPodval = PlayerPrefs.GetInt("knockPodval");}
          if(lampa.lampaLight == 0) {lampa.lampaLight = PlayerPrefs.GetInt("lampaLight");}
          
          SceneManager.LoadScene("LiftIn(28)");                  
        }
        if(MainScript.ChooseAct == 6) {
          inventory.invList.Clear();
          MainScript.GamePorgress = 36;
          inventory.flashLightOn = 0;
          ChapelWindow.windowWood = 0;
          KitchenChapel.potCapRemove = 0;
          ChapelIn.womanScreamer = 0;
          Altar.crossTake = 0;
          Chulan.chulanPhoto = 0;
          Barak.showHintAltar = 0;
          RoadFinal.podmoga = 0;
          if(butCarBack.brokLight == 0) {butCarBack.brokLight = PlayerPrefs.GetInt("brokLight");}
          
          SceneManager.LoadScene("Road(33)");
        }
        if(MainScript.ChooseAct == 7) {
          inventory.invList.Clear();
          inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_oil"));        
          inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_key202"));
          // The photo item is given if either the saved pref or the in-memory flag is 1. The flag
          // is then forced to 1 so both sources agree for later checks.
          if(PlayerPrefs.GetInt("takePhotoWoman") == 1 || Archive.takePhotoWoman == 1) {
            Archive.takePhotoWoman = 1;
            inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_woman_photo"));
          }
          // Act 5 resets photoCamera to 0, but here a saved or in-memory 1 is kept and the camera
          // item is added.
          if(PlayerPrefs.GetInt("photoCamera") == 1 || but302.photoCamera == 1) {
            but302.photoCamera = 1;
            inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_camera"));
          }
          MainScript.GamePorgress = 51;
          inventory.flashLightOn = 0;
         //пленки в фотике 102 и 103
          Archive.numFile = 0;
          but202.findSecKey202 = 0;
          but203.findSecKey203 = 0;
          Podval.lockPodval = 0;
          Generator.gasNoil = 0;
          Sklad.gasoline = 0;
          Sklad.openSkladBox = 0;
          Sklad.openSkladSafe = 0;
          Janitor.toolboxTake = 0;
          Basement.showBasement = 0;
          Kabinet.cardTake = 0;
          BasementDoor.demienRun = 0;
          Lift1.oil = 1;
          hall2.atmosCharge = 1;
          hall2.show202door = 1;
          hall2.showLift = 1;
          hall2.showStoika = 1;
          hall2.show203door = 1;
          if(Reception.openLockReception == 0) {Reception.openLockReception = PlayerPrefs.GetInt("openLockReception");}
          if(Podval.knockPodval == 0) {Podval.knockPodval = PlayerPrefs.GetInt("knockPodval");}
          if(lampa.lampaLight == 0) {lampa.lampaLight = PlayerPrefs.GetInt("lampaLight");}

          SceneManager.LoadScene("Tualet(20)");    
        }
        //пример старта акта со сцены при взять крест
        if(MainScript.ChooseAct == 8) {
          inventory.invList.Clear();
          // The cross item needs crossTake to equal 3 in the saved prefs or in memory. Unlike the
          // act 7 items, Altar.crossTake itself is not written back.
          if(PlayerPrefs.GetInt("crossTake") == 3 || Altar.crossTake == 3) {
            inventory.invList.Add(new invBase(inventory.invList.Count+1, "ic_cru"));
          }
          MainScript.GamePorgress = 59;
          inventory.flashLightOn = 0;
          HospitalLeft.hearScream = 0; 
          HospitalLeft.takeWire2 = 0;
          Archive.numFile = 0; //файл 103 со схемой основного генератора \чтение схемы нужной (вместе с 102 краказябры)        
          Lift1.oil = 1;
          // Act 8 sets several flags to fixed nonzero values instead of clearing them, for example
          // toolboxTake 2, showBasement 5 and lockPodval 2.
          Generator.gasNoil = 1;
          Sklad.gasoline = 1;
          Janitor.toolboxTake = 2;
          Basement.showBasement = 5;
          Kabinet.cardTake = 1;
          Podval.knockPodval = 1;
          Podval.lockPodval = 2;
          Archive.takePhotoWoman = 1;
          // This is the same restore-if-zero pattern as the earlier branches, applied here to
          // flags from several earlier acts.
          if(Reception.openLockReception == 0) {Reception.openLockReception = PlayerPrefs.GetInt("openLockReception");}
          if(Road.wantSleep == 0) {Road.wantSleep = PlayerPrefs.GetInt("wantSleep");}
          if(RoadFinal.podmoga == 0) {RoadFinal.podmoga = PlayerPrefs.GetInt("podmoga");}
          if(BasementDoor.demienRun == 0) {BasementDoor.demienRun = PlayerPrefs.GetInt("demienRun");}
          if(butCarBack.brokLight == 0) {butCarBack.brokLight = PlayerPrefs.GetInt("brokLight");}
          if(Sklad.openSkladSafe == 0) {Sklad.openSkladSafe = PlayerPrefs.GetInt("openSkladSafe");}
          if(Sklad.openSkladBox == 0) {Sklad.openSkladBox = PlayerPrefs.GetInt("openSkladBox");}

          SceneManager.LoadScene("RoadFinal(49)");  
        }
    }
}
