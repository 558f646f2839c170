/*
 * Opens the configured link when its button is clicked.
 */
using UnityEngine;

public class GetMobileButton : MonoBehaviour
{
	public string url;

	public void OnClick()
	{
		Application.OpenURL(url);
	}
}
