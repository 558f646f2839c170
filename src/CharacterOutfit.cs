/*
 * Dresses a character from the OutfitManager catalogue: skin, torso and legs are textures on its
 * renderers, head pieces and face props are copies placed under the character's head. Start
 * applies the ids it holds, so a spawned copy wears what its prefab was given.
 */
using UnityEngine;

public class CharacterOutfit : MonoBehaviour
{
	public int skinID;
	public int headPieceID;
	public int facePropID;
	public int upperID;
	public int lowerID;

	public Character character;

	public Renderer skinRenderer;
	public Renderer upperRenderer;
	public Renderer lowerRenderer;

	GameObject headPiece;
	GameObject faceProp;

	void Start()
	{
		UpdateTexture();
		SetHeadPiece(headPieceID);
		SetFaceProp(facePropID);
	}

	public void UpdateTexture()
	{
		skinRenderer.material.mainTexture = OutfitManager.instance.skins[skinID];
		upperRenderer.material.mainTexture = OutfitManager.instance.upperTextures[upperID];
		lowerRenderer.material.mainTexture = OutfitManager.instance.lowerTextures[lowerID];
	}

	public void SetHeadPiece(int id)
	{
		headPieceID = id;
		headPiece = Wear(headPiece, OutfitManager.instance.headPieces[id]);
	}

	public void SetFaceProp(int id)
	{
		facePropID = id;
		faceProp = Wear(faceProp, OutfitManager.instance.faceProps[id]);
	}

	// Replaces the worn copy with a copy of item under the head.
	GameObject Wear(GameObject worn, GameObject item)
	{
		if (worn)
		{
			Destroy(worn);
		}
		GameObject copy = Instantiate(item, character.head.position, character.head.rotation);
		copy.transform.parent = character.head;
		return copy;
	}
}
