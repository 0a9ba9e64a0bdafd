/*
 * Holds a static sensitivity value shared across scripts, which starts at 1.
 */
using UnityEngine;

[System.Serializable]
public class Settings : MonoBehaviour
{
    public static int sensitivity = 1;
}
