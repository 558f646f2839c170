/*
 * Keeps the scene's level manager reachable and flags when a level load has been asked for.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager instance;

	public bool isLevelLoadRequested;

	void Awake()
	{
		instance = this;
	}
}
