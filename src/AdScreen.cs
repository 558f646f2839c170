/*
 * Continuing flags a level load request, then loads scene levelToLoad.
 */
using UnityEngine;

public class AdScreen : MonoBehaviour 
{
	public static int levelToLoad { get; set; }
	
	public void OnContinue()
	{
		LevelManager.instance.isLevelLoadRequested = true;
		Application.LoadLevel(levelToLoad);
	}
}
