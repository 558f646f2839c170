/*
 * Builds one unit quad in the XY plane facing +Z. Its UVs come from textureFrame with optional
 * flips per axis, and its colors fade from color2 at the bottom to color at the top. Split hides
 * the quad and fills it with a grid of child quads that copy its settings.
 */
using UnityEngine;

public class Quad : LevelMesh
{
	public bool flipHorizontal;
	public bool flipVertical;

	public Rect textureFrame = new Rect(0f, 0f, 32f, 32f);	
	public Color color2 = Color.white;

	protected override void UpdateMesh()
	{
		mesh.BeginEditMesh();
		
		// Vertices run bottom-left, top-left, top-right, bottom-right for the triangle indices
		// below; unflipped, the bottom takes yMax and the top yMin.
		mesh.AddVertex(new Vector3(-0.5f, -0.5f, 0f), Vector3.forward, new Vector2(flipHorizontal ? textureFrame.xMax : textureFrame.xMin, flipVertical ? textureFrame.yMin : textureFrame.yMax), color2);
		mesh.AddVertex(new Vector3(-0.5f, 0.5f, 0f), Vector3.forward, new Vector2(flipHorizontal ? textureFrame.xMax : textureFrame.xMin, !flipVertical ? textureFrame.yMin : textureFrame.yMax), color);
		mesh.AddVertex(new Vector3(0.5f, 0.5f, 0f), Vector3.forward, new Vector2(!flipHorizontal ? textureFrame.xMax : textureFrame.xMin, !flipVertical ? textureFrame.yMin : textureFrame.yMax), color);
		mesh.AddVertex(new Vector3(0.5f, -0.5f,  0f), Vector3.forward, new Vector2(!flipHorizontal ? textureFrame.xMax : textureFrame.xMin, flipVertical ? textureFrame.yMin : textureFrame.yMax), color2);
		mesh.AddTriangles(new int[] {0, 3, 2, 0, 2, 1});
		mesh.EndEditMesh();
	}

	public void Split(int xC = 1, int yC = 1)
	{
		// A 1-by-1 split, or a quad already split and so disabled, returns unchanged.
		if ((xC < 2 && yC < 2) || !enabled) return;

		// Example: scale (4, 2) split 2 by 2 gives children of scale (2, 1).
		float sizeX = scale.x / xC;
		float sizeY = scale.y / yC;

		enabled = false;
		GetComponent<LevelMesh>().enabled = false;
		GetComponent<MeshRenderer>().enabled = false;

		for (int x = 0; x < xC; x++)
		{
			for (int y = 0; y < yC; y++)
			{
				Vector3 newSplitScale = new Vector3(sizeX, sizeY, 1f);

				Vector3 newPosition = transform.TransformPoint(new Vector3(newSplitScale.x * x + newSplitScale.x * 0.5f - scale.x * 0.5f, newSplitScale.y * y + newSplitScale.y * 0.5f - scale.y * 0.5f, 0f));
				GameObject newSplit = new GameObject("Split quad");
				Quad splitQuad = newSplit.AddComponent<Quad>();
				splitQuad.transform.position = newPosition;
				splitQuad.transform.rotation = transform.rotation;
				splitQuad.transform.parent = transform;
				splitQuad.scale = newSplitScale;
				splitQuad.textureFrame = textureFrame;
				splitQuad.color = color;
				splitQuad.color2 = color2;
				splitQuad.flipHorizontal = flipHorizontal;
				splitQuad.flipVertical = flipVertical;
				splitQuad.material = material;
			}
		}
	}
}
