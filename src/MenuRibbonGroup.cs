/*
 * Marks a group of menu ribbons as open or closed.
 */
using UnityEngine;

public class MenuRibbonGroup : MonoBehaviour
{
	public enum State { Open, Closed }

	public State state;
}
