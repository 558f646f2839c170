/*
 * The level's jobs: start, follow camera and death cam, and the meshes that build it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance per test, and the base constructor resets the player loop and saved
/// data before the GameScene below is built, so no test sees another's objects.
/// </summary>
public class LevelTests : SceneTest
{
	GameScene scene;
	/// <summary>
	/// Differs from the white default, so mesh asserts can tell assigned colours from untouched
	/// ones.
	/// </summary>
	static Color red = new Color(1f, 0f, 0f);

	public LevelTests()
	{
		scene = new GameScene();
	}

	/// <summary>
	/// Reads sharedMesh, the mesh the components build; callers pass a component or a GameObject's
	/// transform.
	/// </summary>
	static Mesh MeshOf(Component part)
	{
		return part.GetComponent<MeshFilter>().sharedMesh;
	}

	/// <summary>
	/// The Vector3 stub has no Dot, so the cube test computes it here.
	/// </summary>
	static float Dot(Vector3 a, Vector3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	[Fact]
	public void StartSetsGravityAndPlaysTheAmbientLoopAtItsLevel()
	{
		scene.level.gravityMultiplier = 0.5f;
		Frames(1);
		// -4.905 is -9.81 scaled by the 0.5 multiplier, so gravity is set from the level's
		// multiplier on the first frame.
		Assert.Equal(-4.905f, Physics.gravity.y, 3);
		Assert.True(scene.ambient.loop && scene.ambient.isPlaying);
		Assert.Equal(0.2f, scene.ambient.volume);
	}

	[Fact]
	public void CameraFollowsThePlayersClampedAndPushedBackByTheirSpread()
	{
		// A hundred frames of 0.5 s real time give the camera time to settle at the players' start
		// positions.
		Frames(100, 0.5f);
		Near(new Vector3(0f, 2.76f, 5.06f), scene.mainCamera.transform.position);
		Assert.Equal(60.4f, scene.mainCamera.fieldOfView, 3);

		scene.game.players[0].position = new Vector3(10f, 0f, 2f);
		scene.game.players[1].position = new Vector3(10f, 0f, 2f);
		Frames(100, 0.5f);
		// Both players stand at x 10, yet the camera ends at x 1, and with no spread between them
		// it is no longer pushed back.
		Near(new Vector3(1f, 1f, 2f), scene.mainCamera.transform.position);
	}

	[Fact]
	public void DeathCamSlowsTimeOnceThenBringsItBack()
	{
		Frames(1);
		scene.level.EnableDeathCam();
		// 45 frames at the default 0.02 s are 0.9 s of real time, by which point time runs at a
		// tenth and the bounds offset has moved.
		Frames(45);
		Assert.Equal(0.1f, Time.timeScale);
		Near(new Vector3(-1f, 0f, 1f), scene.level.cameraBounds.offset);
		Frames(200);
		Assert.True(Time.timeScale < 1f);
		Frames(40);
		Assert.Equal(1f, Time.timeScale);
		// A second call after recovery leaves the time scale at 1, so the death cam fires only
		// once.
		scene.level.EnableDeathCam();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AddQuadTubeAndCubeGiveLevelMeshesWithTheBaseMaterial()
	{
		// All three objects are created before any frame runs; each loop pass then runs one frame
		// and checks one of them.
		foreach (GameObject added in new GameObject[] { scene.level.AddQuad(), scene.level.AddTube(), scene.level.AddCube() })
		{
			Frames(1);
			Assert.Same(scene.level.transform, added.transform.parent);
			Assert.Same(scene.level.baseMaterial, added.GetComponent<MeshRenderer>().sharedMaterial);
			Assert.NotEmpty(MeshOf(added.transform).triangles);
		}
	}

	[Fact]
	public void QuadMeshTakesItsFrameFlipsAndColours()
	{
		Quad quad = scene.level.AddQuad().GetComponent<Quad>();
		Quad flipped = scene.level.AddQuad().GetComponent<Quad>();
		quad.textureFrame = flipped.textureFrame = new Rect(0f, 0f, 16f, 32f);
		quad.color2 = red;
		flipped.flipHorizontal = flipped.flipVertical = true;
		Frames(1);
		Mesh mesh = MeshOf(quad);
		Assert.Equal(4, mesh.vertexCount);
		// Two triangles share vertex 0 and the diagonal to vertex 2.
		Assert.Equal(new int[] { 0, 3, 2, 0, 2, 1 }, mesh.triangles);
		// The 16 by 32 frame maps to u from 0 to 0.5 and v from 0 to 1.
		Assert.Equal(new Vector2[] { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(0.5f, 1f), new Vector2(0.5f, 0f) }, mesh.uv);
		// color2 lands on vertices 0 and 3, and the other two keep white.
		Assert.Equal(new Color[] { red, Color.white, Color.white, red }, mesh.colors);
		// Flipping both ways moves vertex 0 to the opposite corner of the frame.
		Assert.Equal(new Vector2(0.5f, 1f), MeshOf(flipped).uv[0]);
	}

	[Fact]
	public void SplitInEditModeHidesTheQuadAndTilesItOnce()
	{
		Application.isPlaying = false;
		Quad quad = scene.level.AddQuad().GetComponent<Quad>();
		quad.transform.position = new Vector3(10f, 0f, 0f);
		quad.scale = new Vector3(4f, 2f, 1f);
		Frames(1);
		quad.Split(2, 2);
		// The second call adds nothing: the result is still the original plus four tiles.
		quad.Split(2, 2);
		Frames(1);
		Assert.False(quad.GetComponent<MeshRenderer>().enabled);
		Quad[] parts = quad.GetComponentsInChildren<Quad>();
		// GetComponentsInChildren lists the parent quad first, so parts 1 to 4 are the tiles.
		Assert.Equal(5, parts.Length);
		for (int i = 1; i < 5; i++)
		{
			// A 4 by 2 quad centred at x 10 splits into 2 by 1 tiles centred at x 9 or 11 and y
			// -0.5 or 0.5, the first two at x 9 and odd indices at y -0.5.
			Near(new Vector3(i < 3 ? 9f : 11f, i % 2 == 1 ? -0.5f : 0.5f, 0f), parts[i].transform.position);
			Near(new Vector3(-1f, -0.5f, 0f), MeshOf(parts[i]).vertices[0]);
		}
	}

	[Fact]
	public void TubeMakesRootAndNodeWithHandlesAndRingsAndCaps()
	{
		Tube tube = scene.level.AddTube().GetComponent<Tube>();
		Tube capped = scene.level.AddTube().GetComponent<Tube>();
		tube.sides = capped.sides = 4;
		capped.caps = true;
		Frames(1);
		// Index 0 is the nodes object itself, so the Root comes next, then node 1.
		Assert.Equal("Root", tube.nodes.GetComponentsInChildren<Transform>()[1].name);
		Assert.Equal("node 1", tube.nodes.GetComponentsInChildren<Transform>()[2].name);
		Assert.Equal(2, tube.nodes.GetComponentsInChildren<MeshHandle>().Length);
		Assert.Equal(10, MeshOf(tube).vertexCount);
		Near(new Vector3(1f, 0f, 1f), MeshOf(tube).vertices[5]);
		Assert.True(MeshOf(tube).uv[4].x > MeshOf(tube).uv[3].x);
		// Two nodes with four sides give 4 × 2 triangles × 3 indices = 24.
		Assert.Equal(24, MeshOf(tube).triangles.Length);
		// Caps add 18 indices, six triangles, to the same tube.
		Assert.Equal(42, MeshOf(capped).triangles.Length);
	}

	[Fact]
	public void CubeMeshHasSixOutwardFacingFaces()
	{
		GameObject cube = scene.level.AddCube();
		Frames(1);
		Mesh mesh = MeshOf(cube.transform);
		// 24 vertices are four per face, so faces share no vertices and each keeps its own normal.
		Assert.Equal(24, mesh.vertexCount);
		for (int t = 0; t < 36; t += 3)
		{
			Vector3 a = mesh.vertices[mesh.triangles[t]];
			Vector3 normal = mesh.normals[mesh.triangles[t]];
			// Each face lies half a unit from the centre along its normal.
			Assert.Equal(0.5f, Dot(a, normal), 3);
			// The edge cross product points along the normal, so every triangle winds the same way
			// relative to its outward face.
			Assert.True(Dot(Vector3.Cross(mesh.vertices[mesh.triangles[t + 1]] - a, mesh.vertices[mesh.triangles[t + 2]] - a), normal) > 0f);
		}
	}

	[Fact]
	public void SetVertexColorsColoursTheSharedMesh()
	{
		GameObject quad = scene.level.AddQuad();
		Frames(1);
		// Added after the quad's mesh exists, so the next frame recolours all four vertices.
		quad.AddComponent<SetVertexColors>().color = red;
		Frames(1);
		Assert.Equal(new Color[] { red, red, red, red }, MeshOf(quad.transform).colors);
	}

	[Fact]
	public void MeshHandleDrawsATranslucentRedSphere()
	{
		Scenes.Add<MeshHandle>("Node").transform.position = new Vector3(1f, 2f, 3f);
		Frames(1);
		Assert.Equal(new KeyValuePair<Vector3, Color>(new Vector3(1f, 2f, 3f), new Color(1f, 0f, 0f, 0.25f)), Gizmos.spheres[0]);
		// The gizmo colour is restored to white after the sphere is drawn.
		Assert.Equal(Color.white, Gizmos.color);
	}

	[Fact]
	public void EditModeRebuildsInstancedDataEachFramePlayModeBuildsSharedOnce()
	{
		Quad played = scene.level.AddQuad().GetComponent<Quad>();
		Frames(1);
		played.scale = new Vector3(2f, 2f, 1f);
		Frames(1);
		// In play mode the quad builds its mesh once and then disables itself, so the later scale
		// change is not applied: vertex 0 stays at the unit quad's corner.
		Assert.False(played.enabled);
		Near(new Vector3(-0.5f, -0.5f, 0f), MeshOf(played).vertices[0]);

		Application.isPlaying = false;
		Application.isEditor = true;
		Quad edited = scene.level.AddQuad().GetComponent<Quad>();
		Frames(1);
		edited.scale = new Vector3(2f, 2f, 1f);
		Frames(1);
		Assert.True(edited.enabled);
		// In the editor outside play mode it stays enabled and rebuilds each frame, so scale 2
		// moves vertex 0 to (-1, -1).
		Near(new Vector3(-1f, -1f, 0f), MeshOf(edited).vertices[0]);
		Material material = edited.GetComponent<MeshRenderer>().sharedMaterial;
		// Edit mode uses its own material, not the shared base one, but it keeps the base texture.
		Assert.NotSame(scene.level.baseMaterial, material);
		Assert.Same(scene.level.baseMaterial.mainTexture, material.mainTexture);
	}
}
