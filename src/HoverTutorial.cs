/*
 * On interaction, destroys the linked tutorial object and then this component.
 */
using UnityEngine;

public class HoverTutorial : MonoBehaviour
{
	public GameObject tutorialObject;

	void Start ()
	{
		UnityEngine.UI.Button buttonComponent = GetComponent<UnityEngine.UI.Button>();
	}

	public void OnTargetInteract()
	{
		Destroy(tutorialObject);
		Destroy(this);
	}
}
