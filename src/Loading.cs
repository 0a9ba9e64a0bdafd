/*
 * Keeps the screen from sleeping and fades fadeObject to transparent over fadeInTime seconds.
 * After five seconds it loads scene index 1.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable]
public class Loading : MonoBehaviour
{
    public GameObject fadeObject;
    public int fadeInTime = 1;
    
    public IEnumerator  Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		iTween.FadeTo(fadeObject, 0f, fadeInTime);
		
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(1);
    }
}
