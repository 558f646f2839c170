/*
 * Deactivates its object at Start when the android flag is set.
 */
using UnityEngine;

public class DisableOnIOS : MonoBehaviour
{
	public bool android;
	public bool ios = true;

	void Start()
	{
		if(android)
		{
			gameObject.SetActive(false);
		}
	}
}
