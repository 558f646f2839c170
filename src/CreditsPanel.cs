/*
 * Opens a given link and shows or hides this panel.
 */
using UnityEngine;

public class CreditsPanel : MonoBehaviour
{
	public void OpenUrl(string url)
	{
		Application.OpenURL(url);
	}

	public void Toggle()
	{
		gameObject.SetActive(!gameObject.activeSelf);
	}
}
