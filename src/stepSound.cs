/*
 * Plays footsteps and a few one-off sounds through one persistent AudioSource object. Awake keeps
 * the first instance across scene loads and destroys later copies. PlaySound picks a clip by the
 * active scene's build index and loads it from Resources on every call; ladderExit always plays
 * the same ladder door clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class stepSound : MonoBehaviour {
    /// <summary>
    /// The first instance that survives; a destroyed Unity object tests false here, so a later copy
    /// would take its place.
    /// </summary>
    private static stepSound _instance;

    private void Awake () {
        if (!_instance) {
            _instance = this;
        } else {
            Destroy (gameObject);
        }
        DontDestroyOnLoad (gameObject);
    }

    /// <summary>
    /// By build index: below 11, 16–23, 28–31 and 37–47 use the hospital walk set; 13–15 and 34–36
    /// use the rs_walk set; 25–27 use the dh walk set; and 12 plays a car door clip. Indices 11,
    /// 24, 32, 33 and 48 or above play nothing.
    /// </summary>
    void PlaySound () {
        if (SceneManager.GetActiveScene ().buildIndex < 11) {
            // Random.Range with int arguments excludes the maximum, so step is 1, 2 or 3, giving
            // for example Sounds/hospital_walk_2.
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/hospital_walk_" + step);
            GetComponent<AudioSource> ().Play ();
        } else if (SceneManager.GetActiveScene ().buildIndex == 12) {
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Detective/Act2/CarIn/Sounds/rs_cardoor_open");
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 12) && (SceneManager.GetActiveScene ().buildIndex < 16)) {
            int step = Random.Range (1, 4);
            // This path has no underscore before the number, so it is built as Sounds/rs_walk1 to
            // Sounds/rs_walk3.
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/rs_walk" + step);
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 15) && (SceneManager.GetActiveScene ().buildIndex < 24)) {
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/hospital_walk_" + step);
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 24) && (SceneManager.GetActiveScene ().buildIndex < 28)) {
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/dh_walk_" + step);
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 27) && (SceneManager.GetActiveScene ().buildIndex < 32)) {
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/hospital_walk_" + step);
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 33) && (SceneManager.GetActiveScene ().buildIndex < 37)) {
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/rs_walk" + step);
            GetComponent<AudioSource> ().Play ();
        } else if ((SceneManager.GetActiveScene ().buildIndex > 36) && (SceneManager.GetActiveScene ().buildIndex < 48)) {
            int step = Random.Range (1, 4);
            GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Sounds/hospital_walk_" + step);
            GetComponent<AudioSource> ().Play ();
        }
    }

    void ladderExit () {
        GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("Hospital/LadderOut2/Sounds/ladder_door_open");
        GetComponent<AudioSource> ().Play ();
    }
}
