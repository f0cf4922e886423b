using UnityEngine;

public class butCarOut : MonoBehaviour {
    /// <summary>
    /// Static, so it persists between scene loads. Set by actChange for act 2 and kept by load.
    /// </summary>
    public static int brokenWindow = 0;
}
