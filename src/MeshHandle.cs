/*
 * Draws a translucent red scene-view sphere at each tube node.
 */
using UnityEngine;

public class MeshHandle : MonoBehaviour
{
	void OnDrawGizmos()
	{
		Gizmos.color = new Color(1f,0f,0f,0.25f);
		Gizmos.DrawSphere(transform.position, 0.25f);
		Gizmos.color = Color.white;
	}
}
