using UnityEngine;
using System;

	[System.Serializable]
public class Functions : MonoBehaviour
{
	/// <summary>
	/// Easily hide objects with this function
	/// </summary>
	/// <param name='object'>
	/// GameObject to hide.
	/// </param>
	public static void Hide(GameObject @object)
	{
		// Includes the object itself and its children; objects without a Renderer are left as they
		// are.
		Component[] renderers = @object.GetComponentsInChildren(typeof(Renderer));
		
		foreach(Renderer renderer in renderers)
		{
			renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Easily show objects with this function.
	/// </summary>
	/// <param name='object'>
	/// GameObject to show.
	/// </param>
	public static void Show(GameObject @object)
	{
		Component[] renderers = @object.GetComponentsInChildren(typeof(Renderer));
		
		foreach(Renderer renderer in renderers)
		{
			renderer.enabled = true;
		}
	}
}
