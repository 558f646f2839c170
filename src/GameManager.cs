/*
 * Tracks the players for the level's follow camera: PlayerAveragePosition is the mean of the live
 * players' positions, and each Update writes the largest distance between two players into
 * Level.Current.distanceBetweenTargets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public Transform[] players;

	public Vector3 PlayerAveragePosition
	{
		get
		{
			Vector3 sum = Vector3.zero;
			int count = 0;
			foreach (Transform player in players)
			{
				if (player)
				{
					sum += player.position;
					count++;
				}
			}
			return count > 0 ? sum / count : Vector3.zero;
		}
	}

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		float largest = 0f;
		foreach (Transform a in players)
		{
			foreach (Transform b in players)
			{
				if (a && b)
				{
					largest = Mathf.Max(largest, Vector3.Distance(a.position, b.position));
				}
			}
		}
		Level.Current.distanceBetweenTargets = largest;
	}
}
