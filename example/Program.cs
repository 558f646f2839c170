/*
 * Does the engine's part: builds the menu and a game level in code, runs frames of the stand-in's
 * player loop and prints what happens.
 */
using UnityEngine;

static class Program
{
	/// <summary>
	/// Runs count frames of the same real length. At 0.02 s, 50 frames make one second of unscaled
	/// time, and Time.deltaTime in each frame is 0.02 times Time.timeScale.
	/// </summary>
	static void Frames(int count, float realDeltaTime)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame(realDeltaTime);
		}
	}

	static void Main()
	{
		MenuScene menu = new MenuScene();
		menu.customizer.SetPreviewPositions(menu.preview);
		// Frame lists the scripts before its Start pass, so a script added while the first frame
		// runs gets Start only in the second frame.
		Frames(2, 0.02f);
		foreach (CharacterOutfit copy in menu.customizer.characters)
		{
			Debug.Log(copy.name + " at " + copy.transform.position + " wears skin " + copy.skinID + ", head " + copy.headPieceID);
		}
		menu.customizer.SetTarget(1);
		menu.customizer.Set(OutfitManager.OutfitPartType.Head, 1);
		// GetInt gives -1 here if nothing has been stored under this key.
		Debug.Log("Player 1 head piece saved as " + PlayerPrefs.GetInt("PLAYER_OUTFIT_1_CAT_1", -1));
		menu.customizer.ToggleItemList(1);
		Debug.Log("Head list open: " + menu.customizer.itemLists[1].activeSelf);
		Frames(50, 0.02f);
		Debug.Log("View camera wanders to " + menu.customizer.viewCamera.transform.position);
		menu.customizer.SetEnabled(true);
		Frames(100, 0.02f);
		Debug.Log("View camera follows player 1 at " + menu.customizer.viewCamera.transform.position);

		menu.credits.OpenUrl("https://example.com/credits");
		menu.credits.Toggle();
		menu.mobileButton.OnClick();
		menu.hoverTutorial.OnTargetInteract();
		Debug.Log("Android-only object active: " + menu.disableOnIOS.gameObject.activeSelf);
		menu.ribbons.state = MenuRibbonGroup.State.Open;
		// With timeScale 0.1, Time.deltaTime drops to 0.002 s while unscaledDeltaTime stays 0.02
		// s. The logs below count real time (60 × 0.02 = 1.2 s, then 3.2 s), though only 0.12 s
		// and 0.32 s of scaled time pass.
		Time.timeScale = 0.1f;
		Frames(60, 0.02f);
		Debug.Log("After 1.2 s: score " + menu.gameOver.scoreView.state + ", buttons " + menu.gameOver.buttonsView.state);
		Frames(100, 0.02f);
		Debug.Log("After 3.2 s: score " + menu.gameOver.scoreView.state + ", buttons " + menu.gameOver.buttonsView.state);
		AdScreen.levelToLoad = 1;
		menu.adScreen.OnContinue();

		// Reset destroys every menu object and puts timeScale back to 1, but PlayerPrefs keep the
		// saved outfit.
		PlayerLoop.Reset();
		GameScene game = new GameScene();
		game.level.AddQuad();
		game.level.AddTube();
		game.level.AddCube();
		Frames(100, 0.02f);
		Debug.Log("Gravity " + Physics.gravity + ", ambient volume " + game.ambient.volume + ", playing " + game.ambient.isPlaying);
		Debug.Log("Camera at " + game.mainCamera.transform.position + ", field of view " + game.mainCamera.fieldOfView);
		game.level.EnableDeathCam();
		// Each pass of 50 frames is one second of real time, whatever timeScale is.
		for (int second = 1; second <= 6; second++)
		{
			Frames(50, 0.02f);
			Debug.Log("Death cam, " + second + " s: timeScale " + Time.timeScale);
		}

		PlayerLoop.Reset();
		// These are set after Reset because Reset turns play mode back on. From here on, Frame
		// runs only scripts whose class carries ExecuteInEditMode.
		Application.isPlaying = false;
		Application.isEditor = true;
		Quad quad = new GameScene().level.AddQuad().GetComponent<Quad>();
		quad.scale = new Vector3(4f, 2f, 1f);
		Frames(1, 0.02f);
		quad.Split(2, 2);
		Frames(2, 0.02f);
		// The quad's own Quad comes first, and parts on inactive objects are left out.
		foreach (Quad part in quad.GetComponentsInChildren<Quad>())
		{
			Debug.Log(part.name + " at " + part.transform.position + " with " + part.GetComponent<MeshFilter>().sharedMesh.vertexCount + " vertices");
		}
	}
}
