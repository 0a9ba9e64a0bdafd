/*
 * Enable fills this object's exSpriteFont with the offline high-score name at ChartPosition, taken
 * from HighScore.
 */
using UnityEngine;

[System.Serializable]
public class HS_offlineName : MonoBehaviour
{
	private exSpriteFont textMesh;
	public int ChartPosition = 0;

	public void Enable () 
	{
		textMesh = (exSpriteFont)this.GetComponent(typeof(exSpriteFont));
		textMesh.text = HighScore.Instance().GetOfflineName(ChartPosition);
	}
}
