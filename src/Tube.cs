/*
 * Builds a tube through the children of Nodes. Each node adds a ring of sides + 1 vertices at the
 * given radius, turned by the node's local rotation, and consecutive rings are joined by quads.
 * Start creates a Root and one node a unit forward when Nodes is missing.
 */
using UnityEngine;

public class Tube : LevelMesh
{
	[Range(3, 16)]
	public int sides = 6;
	public float radius = 1f;
	public bool caps;

	[HideInInspector]
	public Transform nodes;
	
	public Rect textureFrame = new Rect (0f, 0f, 16f, 16f);

	protected override void Start()
	{
		if (!nodes)
		{
			nodes = new GameObject("Nodes").transform;
			nodes.parent = transform;

			Transform root = new GameObject("Root").transform;
			root.parent = nodes;
			root.localPosition = Vector3.zero;

			Transform newNode = new GameObject("node").transform;
			newNode.parent = nodes;
			newNode.localPosition = Vector3.forward;
		}

		base.Start();
	}

	protected override void UpdateMesh()
	{
		//Build the mesh from provided nodes
		if (nodes.childCount < 2)
		{
			return;
		}
		
		mesh.BeginEditMesh();
		int nodeId = 0;
		foreach (Transform node in nodes)
		{
			if (!node.GetComponent<MeshHandle>())
			{
				node.gameObject.AddComponent<MeshHandle>();
			}

			if (node.name != "Root")
			{
				node.name = "node " + nodeId;
			}

			for (int i = 0; i <= sides; i ++)
			{
				// Corners are 360/sides degrees apart, every 60 for 6 sides, and each direction
				// doubles as the outward normal; corner sides repeats corner 0 with U at xMax for the seam.
				Vector3 corner = new Vector3(Mathf.Cos(i * 360f / sides * Mathf.Deg2Rad), Mathf.Sin(i * 360f / sides * Mathf.Deg2Rad), 0f);
				
				Vector2 uv = new Vector2(textureFrame.xMin + i * (textureFrame.width / sides),
				                         nodeId % 2 == 0 ? textureFrame.yMin : textureFrame.yMax);
				mesh.AddVertex(node.localPosition + node.localRotation * corner * radius, (node.localRotation * corner).normalized, uv, color);
			}

			nodeId ++;
		}

		for (int n = 0; n < nodes.childCount - 1; n ++)
		{
			for (int i = 0; i < sides; i ++)
			{
				int ni = i + 1;
				// Ring n starts at vertex n*(sides+1); with 6 sides, side 5 ends at the seam corner,
				// joining vertices 5, 6, 13 and 12.
				mesh.AddTriangles(new int[] {n * (sides + 1) + i, n * (sides + 1) + ni, ((n + 1) * (sides + 1)) + ni,
					n * (sides + 1) + i, ((n + 1) * (sides + 1)) + ni, ((n + 1) * (sides + 1)) + i});
			}
		}

		if (caps)
		{
			//bottom
			for (int v = 1; v < sides; v++)
			{
				mesh.AddTriangles(new int[] {0, (v + 1) % sides, v});
				mesh.AddTriangles(new int[] {(sides + 1) * (nodes.childCount - 1), ((sides + 1) * (nodes.childCount - 1)) + v, ((sides + 1) * (nodes.childCount - 1)) + ((v + 1) % sides)});
			}
		}

		mesh.EndEditMesh();
	}
}
