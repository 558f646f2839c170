using UnityEngine;

[ExecuteInEditMode]
public class SetVertexColors : MonoBehaviour
{
	public Color color = Color.white;
	
	void Start ()
	{
		UpdateColor();
	}
	
	void Update ()
	{
		if (Application.isEditor && !Application.isPlaying)
		{
			UpdateColor();
		}
	}

	void UpdateColor()
	{
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if (!meshFilter)
		{
			return;
		}

		Mesh mesh = meshFilter.sharedMesh;
		Color[] colors = new Color[mesh.vertexCount];
		
		for (int c = 0; c < colors.Length; c++)
		{
			colors[c] = color;
		}
		
		mesh.colors = colors;
		meshFilter.sharedMesh = mesh;
	}
}
