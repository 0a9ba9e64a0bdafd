using UnityEngine;

[System.Serializable]
public class HS_rank : MonoBehaviour
{
	public exSpriteFont rank;

	// Use this for initialization
	public void Enable ()
	{
		rank.text = HighScore.Instance().Rank();
	}
}
