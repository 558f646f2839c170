/*
 * Collects vertices and triangles between BeginEditMesh and EndEditMesh, then writes them to the
 * mesh of its MeshFilter and gives its MeshRenderer the material. Each vertex is moved by -pivot
 * and scaled by scale; with useTexcoordsAsActualSize, uvs are pixels of the material's main
 * texture counted from its top left. Instanced settings give this object its own mesh or material.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MeshGenerator
{
	[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
	public class ProceduralMesh : MonoBehaviour
	{
		public Material material;
		public bool useInstancedMaterial;
		public bool useInstancedMesh;
		public bool useTexcoordsAsActualSize;
		public Vector3 pivot = Vector3.zero;
		public Vector3 scale = Vector3.one;

		List<Vector3> vertices = new List<Vector3>();
		List<Vector3> normals = new List<Vector3>();
		List<Vector2> uvs = new List<Vector2>();
		List<Color> colors = new List<Color>();
		List<int> triangles = new List<int>();

		public void BeginEditMesh()
		{
			vertices.Clear();
			normals.Clear();
			uvs.Clear();
			colors.Clear();
			triangles.Clear();
		}

		public void AddVertex(Vector3 position, Vector3 normal, Vector2 uv, Color color)
		{
			vertices.Add(Vector3.Scale(position - pivot, scale));
			normals.Add(normal);
			if (useTexcoordsAsActualSize)
			{
				uv = new Vector2(uv.x / material.mainTexture.width, 1f - uv.y / material.mainTexture.height);
			}
			uvs.Add(uv);
			colors.Add(color);
		}

		public void AddTriangles(int[] indices)
		{
			triangles.AddRange(indices);
		}

		public void EndEditMesh()
		{
			MeshFilter meshFilter = GetComponent<MeshFilter>();
			Mesh target = useInstancedMesh ? meshFilter.mesh : meshFilter.sharedMesh;
			if (!target)
			{
				target = new Mesh();
				meshFilter.sharedMesh = target;
			}
			target.vertices = vertices.ToArray();
			target.normals = normals.ToArray();
			target.uv = uvs.ToArray();
			target.colors = colors.ToArray();
			target.triangles = triangles.ToArray();

			GetComponent<MeshRenderer>().sharedMaterial = useInstancedMaterial && material ? new Material(material) : material;
		}
	}
}
