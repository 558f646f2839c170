/*
 * Each frame shows this ribbon's child objects while it is open and hides them while it is closed.
 */
using UnityEngine;

public class MenuRibbon : MonoBehaviour
{
	public enum RibbonState { Open, Closed }

	public RibbonState state;

	void LateUpdate()
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(state == RibbonState.Open);
		}
	}
}
