using UnityEngine;

public class butBrokenCarIn : MonoBehaviour {
    /// <summary>
    /// Static, so it persists between scene loads. Set by actChange for act 2 and kept by load.
    /// </summary>
    public static int shadowInCar = 0;
    public static int takeWire = 0;
}
