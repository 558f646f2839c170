/*
 * While the ribbon group is open, the score ribbon opens after scoreDelay and the buttons after
 * buttonsDelay real seconds; otherwise both close and the timer resets.
 */
using UnityEngine;

public class GameOverScreen : MonoBehaviour
{
	private MenuRibbonGroup group;
	
	public MenuRibbon scoreView;
	public MenuRibbon buttonsView;
	
	private float delayTimer;
	public float scoreDelay = 1f;
	public float buttonsDelay = 3f;
	
	void Start ()
	{
		group = GetComponent<MenuRibbonGroup>();
		delayTimer = 0f;
	}

	void Update ()
	{
		if (group.state == MenuRibbonGroup.State.Open)
		{
			// Unscaled time keeps the delays running when timeScale is slowed.
			delayTimer += Time.unscaledDeltaTime;
			scoreView.state = delayTimer > scoreDelay ? MenuRibbon.RibbonState.Open : MenuRibbon.RibbonState.Closed;
			buttonsView.state = delayTimer > buttonsDelay ? MenuRibbon.RibbonState.Open : MenuRibbon.RibbonState.Closed;
		}
		else
		{
			delayTimer = 0f;
			scoreView.state = MenuRibbon.RibbonState.Closed;
			buttonsView.state = MenuRibbon.RibbonState.Closed;
		}
	}
}
