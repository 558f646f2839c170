/*
 * A character's body parts that others refer to; head pieces and face props sit under head.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
	public Transform head;
}
