/*
 * Lets two players choose outfit parts in a preview scene and saves each choice to PlayerPrefs,
 * keyed by player index and category. At Start, Load fills the two character prefabs from saved
 * data. If a player has none, it uses a start outfit from OutfitManager and saves that. After
 * SetPreviewPositions gives it a level, the next Update spawns prefab copies at its player spawn
 * points. The camera either follows the selected character or wanders between the level's cameras.
 */
using UnityEngine;

public class CharacterCustomizer : MonoBehaviour 
{
	/// <summary>
	/// Keys are prefix + player + "_CAT_" + category, so player 1 category 3 is
	/// PLAYER_OUTFIT_1_CAT_3; Load reads 0 to 4 as skin, head, face, torso and legs.
	/// </summary>
	const string s_pre = "PLAYER_OUTFIT_";

	public CharacterOutfit[] characters;
	
	//Which player's eye candy we're previewing
	public int targetID;


	public Camera viewCamera;

	public static CharacterCustomizer instance { get; private set; }

	public CharacterOutfit CurrentCharacter
	{
		get
		{
			return characters[targetID];
		}
	}

	void Awake ()
	{
		instance = this;
		// Starts with two empty slots that SetPositions fills with the spawned preview copies.
		characters = new CharacterOutfit[2];
	}

	void Start ()
	{
		Load();

		HideAllLists();
	}
		
	public bool isActive;

	public GameObject[] itemLists;

	int targetAnchor;
	Vector3 velocity;

	void Update()
	{
		if (isActive && characters[targetID]) 
		{
			// Eases toward a point 5 units in front of and 2.2 above the selected character while
			// turning toward its head.
			viewCamera.transform.position = Vector3.Lerp(viewCamera.transform.position, characters[targetID].transform.position + characters[targetID].transform.forward * 5f + Vector3.up * 2.2f, Time.deltaTime * 2f);
			
			viewCamera.transform.rotation = Quaternion.Lerp(viewCamera.transform.rotation, 
													Quaternion.LookRotation(characters[targetID].character.head.transform.position - viewCamera.transform.position, Vector3.up), Time.deltaTime * 2f);
		}
		else
		{
			// This wandering branch uses cameraAnchors, which only SetPreviewPositions assigns.
			if (targetAnchor > cameraAnchors.Length - 1)
			{
				targetAnchor = 0;
			}

			if (cameraAnchors[targetAnchor])
			{
				if (Vector3.Distance(viewCamera.transform.position, cameraAnchors[targetAnchor].position) < 0.5f)
				{
					targetAnchor = Random.Range(0, cameraAnchors.Length);
				}

				// Velocity gains speed toward the anchor and keeps 69% of itself each frame, which
				// limits how fast the camera drifts.
				velocity += (cameraAnchors[targetAnchor].position - viewCamera.transform.position).normalized * Time.deltaTime * 2f;
				viewCamera.transform.position += velocity * Time.deltaTime;
				viewCamera.transform.rotation = Quaternion.Slerp(viewCamera.transform.rotation, cameraAnchors[targetAnchor].rotation, Time.deltaTime * 0.02f);
				velocity *= 0.69f;
			}
		}

		SetPositions();
	}

	public void SetTarget(int id)
	{
		targetID = id;
	}

	public void Set(OutfitManager.OutfitPartType category, int index)
	{
		// Saves under the current targetID, so SetTarget must come first to route the choice to
		// the right player.
		Save((int)category, index);

		// Skin, torso and legs are texture ids and need UpdateTexture on the live copy; head and
		// face go through setters on both copy and prefab.
		switch(category)
		{
		case OutfitManager.OutfitPartType.Skin:
			CurrentCharacter.skinID = index;

			characterPrefabs[targetID].skinID = index;

			CurrentCharacter.UpdateTexture();
			break;

		case OutfitManager.OutfitPartType.Head:
			CurrentCharacter.SetHeadPiece(index);
			characterPrefabs[targetID].SetHeadPiece(index);
			break;

		case OutfitManager.OutfitPartType.Face:
			CurrentCharacter.SetFaceProp(index);
			characterPrefabs[targetID].SetFaceProp(index);
			break;

		case OutfitManager.OutfitPartType.Torso:
			CurrentCharacter.upperID = index;

			characterPrefabs[targetID].upperID = index;
			CurrentCharacter.UpdateTexture();
			break;

		case OutfitManager.OutfitPartType.Legs:
			CurrentCharacter.lowerID = index;

			characterPrefabs[targetID].lowerID = index;
			CurrentCharacter.UpdateTexture();
			break;
		}
	}

	public void SetEnabled(bool state)
	{
		isActive = state;
	}

	public void ToggleItemList(int id)
	{
		// The state is read before HideAllLists clears it, so clicking an open list closes it and
		// clicking a closed one opens only that list.
		bool state = itemLists[id].activeSelf;

		HideAllLists();

		itemLists[id].SetActive(!state);
	}

	public void ShowItemList(int id)
	{
		HideAllLists();
		itemLists[id].SetActive(true);
	}

	public void HideAllLists()
	{
		for (int i = 0; i < itemLists.Length; i++)
		{
			itemLists[i].SetActive(false);
		}
	}



	/// <summary>
	/// Templates for players 0 and 1 that SetPositions clones; Set updates them so later spawns
	/// keep the choice.
	/// </summary>
	public CharacterOutfit[] characterPrefabs;

	void Save(int cat, int id)
	{
		PlayerPrefs.SetInt(s_pre + targetID + "_CAT_" + cat, id);
		PlayerPrefs.Save();
	}
	
	void Save(int cat, int id, int playerID)
	{
		PlayerPrefs.SetInt(s_pre + playerID + "_CAT_" + cat, id);
		PlayerPrefs.Save();
	}
	
	void Load()
	{
		for (int p = 0; p < 2; p++)
		{
			// Only CAT_0 marks a player as saved; when present, the other four keys are read with
			// a default of 0.
			if (!PlayerPrefs.HasKey(s_pre + p + "_CAT_0"))
			{
				Debug.Log("Player " + p + ": no outfit data found. Generating..");

				OutfitManager.instance.GetPlayerStartOutfit(out characterPrefabs[p].skinID, out characterPrefabs[p].headPieceID,
														out characterPrefabs[p].facePropID, out characterPrefabs[p].upperID, out characterPrefabs[p].lowerID);
			
				Save(0, characterPrefabs[p].skinID, p);
				Save(1, characterPrefabs[p].headPieceID, p);
				Save(2, characterPrefabs[p].facePropID, p);
				Save(3, characterPrefabs[p].upperID, p);
				Save(4, characterPrefabs[p].lowerID, p);
				continue;
			}

			characterPrefabs[p].skinID = PlayerPrefs.GetInt(s_pre + p + "_CAT_0", 0);
			
			characterPrefabs[p].headPieceID = PlayerPrefs.GetInt(s_pre + p + "_CAT_1", 0);
			
			characterPrefabs[p].facePropID = PlayerPrefs.GetInt(s_pre + p + "_CAT_2", 0);
			
			characterPrefabs[p].upperID = PlayerPrefs.GetInt(s_pre + p + "_CAT_3", 0);
			
			characterPrefabs[p].lowerID = PlayerPrefs.GetInt(s_pre + p + "_CAT_4", 0);
		}
	}

	/// <summary>
	/// Returns a player's saved outfit through the out parameters; with no saved data it takes a
	/// start outfit and saves it under that player's keys.
	/// </summary>
	public void Load(int index, out int skin, out int head, out int face, out int shirt, out int pants)
	{
		if (!PlayerPrefs.HasKey(s_pre + index + "_CAT_0"))
		{
			//New player, make an outfit for them 
			OutfitManager.instance.GetPlayerStartOutfit(out skin, out head, out face, out shirt, out pants);

			Save(0, skin, index);
			Save(1, head, index);
			Save(2, face, index);
			Save(3, shirt, index);
			Save(4, pants, index);
		}
		else
		{
			skin = PlayerPrefs.GetInt(s_pre + index + "_CAT_0", 0);

			head = PlayerPrefs.GetInt(s_pre + index + "_CAT_1", 0);
			
			face = PlayerPrefs.GetInt(s_pre + index + "_CAT_2", 0);
			
			shirt = PlayerPrefs.GetInt(s_pre + index + "_CAT_3", 0);
			
			pants = PlayerPrefs.GetInt(s_pre + index + "_CAT_4", 0);
		}
	}

	#region spawn characters in level

	Transform[] cameraAnchors;

	Level previewLevel;

	void SetPositions()
	{
		if (!previewLevel)
		{
			return;
		}

		// Spawning runs once per SetPreviewPositions call, on the following Update.
		if (!setPositionsRequested)
		{
			return;
		}

		setPositionsRequested = false;

		Spawnpoint[] spawnpoints = previewLevel.GetComponentsInChildren<Spawnpoint>();
		int spawned = 0;

		for (int i = 0; i < spawnpoints.Length; i++)
		{
			// AI points are skipped; the first two player points receive prefabs 0 and 1, and any
			// earlier copy is destroyed at once.
			if (spawnpoints[i].spawnType == Spawnpoint.SpawnType.AI)
			{
				continue;
			}

			CharacterOutfit newCharacter = Instantiate(characterPrefabs[spawned], spawnpoints[i].transform.position, spawnpoints[i].transform.rotation);

			if (characters[spawned])
			{
				DestroyImmediate(characters[spawned].gameObject);
			}

			characters[spawned] = newCharacter;
			characters[spawned].gameObject.SetActive(true);

			spawned++;
			if (spawned > 1)
			{
				return;
			}
		}
	}

	bool setPositionsRequested;

	public void SetPreviewPositions(Level level)
	{
		setPositionsRequested = true;
		previewLevel = level;

		Camera[] levelCameras = level.GetComponentsInChildren<Camera>();
		cameraAnchors = new Transform[levelCameras.Length];
		
		for (int i = 0; i < levelCameras.Length; i++)
		{
			cameraAnchors[i] = levelCameras[i].transform;
		}

		// Snaps to the level's first camera, so the level needs at least one Camera.
		viewCamera.transform.position = cameraAnchors[0].position;
		viewCamera.transform.rotation = cameraAnchors[0].rotation;
	}
	#endregion
}
