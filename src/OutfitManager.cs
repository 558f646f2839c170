/*
 * The outfit catalogue: textures for skin, torso and legs, objects for head pieces and face props.
 * GetPlayerStartOutfit picks a random entry from each list.
 */
using UnityEngine;

public class OutfitManager : MonoBehaviour
{
	public enum OutfitPartType { Skin, Head, Face, Torso, Legs }

	public static OutfitManager instance;

	public Texture[] skins;
	public GameObject[] headPieces;
	public GameObject[] faceProps;
	public Texture[] upperTextures;
	public Texture[] lowerTextures;

	void Awake()
	{
		instance = this;
	}

	public void GetPlayerStartOutfit(out int skin, out int head, out int face, out int upper, out int lower)
	{
		skin = Random.Range(0, skins.Length);
		head = Random.Range(0, headPieces.Length);
		face = Random.Range(0, faceProps.Length);
		upper = Random.Range(0, upperTextures.Length);
		lower = Random.Range(0, lowerTextures.Length);
	}
}
