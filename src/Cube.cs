/*
 * Builds one unit cube: six faces of four vertices, each face facing outward with the UVs of
 * textureFrame and the mesh color.
 */
using UnityEngine;

public class Cube : LevelMesh
{
	public Rect textureFrame = new Rect(0f, 0f, 32f, 32f);

	protected override void UpdateMesh()
	{
		Vector3[] faces = { Vector3.forward, -Vector3.forward, Vector3.up, -Vector3.up, Vector3.right, -Vector3.right };

		mesh.BeginEditMesh();
		for (int f = 0; f < faces.Length; f++)
		{
			// Each face is laid out like a Quad: up and right span it and its normal points out.
			Vector3 normal = faces[f];
			Vector3 up = new Vector3(normal.y, normal.z, normal.x);
			Vector3 right = Vector3.Cross(up, normal);
			Vector3 center = normal * 0.5f;

			mesh.AddVertex(center + (-right - up) * 0.5f, normal, new Vector2(textureFrame.xMin, textureFrame.yMax), color);
			mesh.AddVertex(center + (-right + up) * 0.5f, normal, new Vector2(textureFrame.xMin, textureFrame.yMin), color);
			mesh.AddVertex(center + (right + up) * 0.5f, normal, new Vector2(textureFrame.xMax, textureFrame.yMin), color);
			mesh.AddVertex(center + (right - up) * 0.5f, normal, new Vector2(textureFrame.xMax, textureFrame.yMax), color);
			mesh.AddTriangles(new int[] {f * 4, f * 4 + 3, f * 4 + 2, f * 4, f * 4 + 2, f * 4 + 1});
		}
		mesh.EndEditMesh();
	}
}
