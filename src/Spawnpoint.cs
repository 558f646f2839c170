/*
 * Marks where a player or an AI character appears in a level.
 */
using UnityEngine;

public class Spawnpoint : MonoBehaviour
{
	public enum SpawnType { Player, AI }

	public SpawnType spawnType;
}
