/*
 * Enable fills this object's exSpriteFont with the offline high-score value at ChartPosition,
 * taken from HighScore.
 */
using UnityEngine;

[System.Serializable]
public class HS_offlineScore : MonoBehaviour
{
	private exSpriteFont textMesh;
	public int ChartPosition = 0;
	
	public void Enable () 
	{
		textMesh = (exSpriteFont)this.GetComponent(typeof(exSpriteFont));
		textMesh.text = HighScore.Instance().GetOfflineScore(ChartPosition);
	}
}
