/*
 * The menu's jobs: the customizer with its outfits, lists and preview, the game-over ribbons and
 * the menu's buttons.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a new MenuScene; preview positions are set before any frame so the first frame
/// can spawn the preview copies.
/// </summary>
public class MenuTests : SceneTest
{
	MenuScene menu;
	/// <summary>
	/// Saved keys are this prefix, the player index, "_CAT_" and a category number; from the tests,
	/// 0 is skin, 1 head piece, 2 face prop, 3 upper and 4 lower.
	/// </summary>
	const string key = "PLAYER_OUTFIT_";

	public MenuTests()
	{
		menu = new MenuScene();
		menu.customizer.SetPreviewPositions(menu.preview);
	}

	[Fact]
	public void AdScreenContinueFlagsTheLoadAndLoadsTheLevel()
	{
		// levelToLoad is static, so it is set right before each use.
		AdScreen.levelToLoad = 3;
		menu.adScreen.OnContinue();
		Assert.True(menu.levelManager.isLevelLoadRequested);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void StartWithoutSavedDataSavesEachPlayersStartOutfit()
	{
		Frames(1);
		for (int p = 0; p < 2; p++)
		{
			CharacterOutfit prefab = menu.customizer.characterPrefabs[p];
			int[] ids = { prefab.skinID, prefab.headPieceID, prefab.facePropID, prefab.upperID, prefab.lowerID };
			for (int cat = 0; cat < 5; cat++)
			{
				// A default of -1 tells a missing key apart from a saved id of 0.
				Assert.Equal(ids[cat], PlayerPrefs.GetInt(key + p + "_CAT_" + cat, -1));
			}
		}
	}

	[Fact]
	public void StartWithSavedDataReadsIt()
	{
		int[] saved = { 1, 0, 1, 1, 0 };
		for (int cat = 0; cat < 5; cat++)
		{
			// Only player 1 gets saved data; Start must copy it onto that player's prefab.
			PlayerPrefs.SetInt(key + "1_CAT_" + cat, saved[cat]);
		}
		Frames(1);
		CharacterOutfit prefab = menu.customizer.characterPrefabs[1];
		Assert.Equal(saved, new int[] { prefab.skinID, prefab.headPieceID, prefab.facePropID, prefab.upperID, prefab.lowerID });
	}

	[Fact]
	public void LoadSavesTheStartOutfitItReturns()
	{
		int[] first = new int[5];
		int[] second = new int[5];
		menu.customizer.characterPrefabs[1].skinID = 5;
		// With no saved data, the first Load saves the outfit it returns, so the second Load reads
		// back the same five ids.
		menu.customizer.Load(1, out first[0], out first[1], out first[2], out first[3], out first[4]);
		menu.customizer.Load(1, out second[0], out second[1], out second[2], out second[3], out second[4]);
		Assert.Equal(first, second);
		Assert.Equal(first[4], PlayerPrefs.GetInt(key + "1_CAT_4", -1));
	}

	[Fact]
	public void SetForTheTargetSavesAndDressesTheCopyAndThePrefab()
	{
		// Two frames let the preview copy spawn and put on the prefab's head piece.
		Frames(2);
		CharacterOutfit copy = menu.customizer.characters[1];
		CharacterOutfit prefab = menu.customizer.characterPrefabs[1];
		Assert.Equal(menu.outfits.headPieces[prefab.headPieceID].name, copy.character.head.GetComponentsInChildren<Transform>()[1].name);

		menu.customizer.SetTarget(1);
		// Torso maps to category 3, the upper id.
		menu.customizer.Set(OutfitManager.OutfitPartType.Torso, 1);
		menu.customizer.Set(OutfitManager.OutfitPartType.Head, 1);
		Assert.Equal(1, PlayerPrefs.GetInt(key + "1_CAT_3", -1));
		Assert.Equal(1, prefab.upperID);
		Assert.Same(menu.outfits.upperTextures[1], copy.upperRenderer.sharedMaterial.mainTexture);
		foreach (CharacterOutfit outfit in new CharacterOutfit[] { copy, prefab })
		{
			Transform[] worn = outfit.character.head.GetComponentsInChildren<Transform>();
			// Switching head pieces on both the copy and the prefab leaves exactly one Crown and
			// removes the Hat.
			Assert.Single(worn, part => part.name == "Crown");
			Assert.DoesNotContain(worn, part => part.name == "Hat");
		}
	}

	[Fact]
	public void ItemListsOpenOneAtATimeAndToggle()
	{
		GameObject[] lists = menu.customizer.itemLists;
		lists[1].SetActive(true);
		Frames(1);
		// A list left active before Start is hidden on the first frame.
		Assert.False(lists[1].activeSelf);
		menu.customizer.ShowItemList(0);
		// Toggling list 1 while list 0 is shown closes 0, and a second toggle closes 1 again.
		menu.customizer.ToggleItemList(1);
		Assert.False(lists[0].activeSelf);
		Assert.True(lists[1].activeSelf);
		menu.customizer.ToggleItemList(1);
		Assert.False(lists[1].activeSelf);
	}

	[Fact]
	public void PreviewSpawnsCopiesAtTheFirstTwoPlayerSpawnpointsOnlyAndReplacesThem()
	{
		Frames(1);
		CharacterOutfit first = menu.customizer.characters[0];
		Near(new Vector3(-2f, 0f, 0f), first.transform.position);
		Near(new Vector3(2f, 0f, 0f), menu.customizer.characters[1].transform.position);
		Assert.True(first.gameObject.activeSelf);
		// The prefabs are deactivated once their copies stand at the first two spawnpoints.
		Assert.False(menu.customizer.characterPrefabs[0].gameObject.activeSelf);

		menu.customizer.SetPreviewPositions(menu.preview);
		Frames(1);
		// Setting positions again destroys the old copy, which then compares false, and the next
		// frame spawns a replacement.
		Assert.False(first);
		Assert.True(menu.customizer.characters[0]);
	}

	[Fact]
	public void PreviewSpawnsWhenFollowingIsEnabledFirst()
	{
		menu.customizer.SetEnabled(true);
		Frames(1);
		Assert.True(menu.customizer.characters[0]);
	}

	[Fact]
	public void ViewCameraSnapsToTheLevelThenWandersOrFollows()
	{
		Transform view = menu.customizer.viewCamera.transform;
		// The view snaps to this position when the customizer is built, before any frame runs.
		Near(new Vector3(0f, 2f, -6f), view.position);
		Frames(50);
		// Without following, the camera drifts away within 50 frames.
		Assert.True(view.position.x > 0.01f);
		menu.customizer.SetEnabled(true);
		Frames(300);
		Near(new Vector3(-2f, 2.2f, 5f), view.position);
	}

	[Fact]
	public void GameOverRibbonsOpenOnRealTimeAndResetWhenClosed()
	{
		GameObject scorePanel = menu.gameOver.scoreView.GetComponentsInChildren<Transform>()[1].gameObject;
		menu.ribbons.state = MenuRibbonGroup.State.Open;
		Time.timeScale = 0.1f;
		Frames(40);
		Assert.False(scorePanel.activeSelf);
		// At a time scale of 0.1, 40 frames are 0.8 s of real time and 60 frames are 1.2 s, so the
		// panel opening here shows the delay runs on real time.
		Frames(20);
		Assert.True(scorePanel.activeSelf);
		Assert.Equal(MenuRibbon.RibbonState.Closed, menu.gameOver.buttonsView.state);
		Frames(100);
		Assert.Equal(MenuRibbon.RibbonState.Open, menu.gameOver.buttonsView.state);

		menu.ribbons.state = MenuRibbonGroup.State.Closed;
		Frames(1);
		// Closing the group hides the score panel within one frame.
		Assert.False(scorePanel.activeSelf);
		menu.ribbons.state = MenuRibbonGroup.State.Open;
		Frames(40);
		// After reopening, 40 frames are not enough for the score view to open, so its delay
		// starts over.
		Assert.Equal(MenuRibbon.RibbonState.Closed, menu.gameOver.scoreView.state);
	}

	[Fact]
	public void CreditsPanelOpensItsLinkAndToggles()
	{
		menu.credits.OpenUrl("https://example.com/credits");
		menu.credits.Toggle();
		Assert.Equal("https://example.com/credits", Application.openedURL);
		// The panel starts active, so a single Toggle hides it.
		Assert.False(menu.credits.gameObject.activeSelf);
	}

	[Fact]
	public void MobileButtonOpensItsLink()
	{
		menu.mobileButton.OnClick();
		Assert.Equal("https://example.com/mobile", Application.openedURL);
	}

	[Fact]
	public void HoverTutorialDestroysTheTutorialAndItself()
	{
		GameObject tutorial = menu.hoverTutorial.tutorialObject;
		menu.hoverTutorial.OnTargetInteract();
		// Both the tutorial object and this component are destroyed, but the component's
		// GameObject stays.
		Assert.False(tutorial);
		Assert.False(menu.hoverTutorial);
		Assert.True(menu.hoverTutorial.gameObject);
	}

	[Fact]
	public void DisableOnIOSHidesItsObjectOnlyWhenTheAndroidFlagIsSet()
	{
		DisableOnIOS kept = Scenes.Add<DisableOnIOS>("Kept");
		Frames(1);
		// Only the scene's instance, which has the flag set, hides itself on the first frame; the
		// one added here stays active.
		Assert.False(menu.disableOnIOS.gameObject.activeSelf);
		Assert.True(kept.gameObject.activeSelf);
	}
}
