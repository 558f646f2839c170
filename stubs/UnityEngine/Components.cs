/*
 * Stand-in for the Unity engine: camera, audio, material, texture, mesh and renderer parts, which
 * only hold what the scripts set, and Gizmos, which records each sphere it is asked to draw.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInInspector = 2 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				return GameObject.all.Where(obj => obj.activeInHierarchy && obj.tag == "MainCamera")
					.SelectMany(obj => obj.components.OfType<Camera>()).FirstOrDefault(camera => camera.enabled);
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1f;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Texture : Object
	{
		public int width, height;

		public Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material()
		{
		}

		/// <summary>
		/// Only the name and main texture are copied here; Unity's copy constructor copies the
		/// shader and all its properties.
		/// </summary>
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];

		public int vertexCount
		{
			get { return vertices.Length; }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		// Gives this filter its own copy of the shared mesh on first use.
		public Mesh mesh
		{
			get
			{
				if (!sharedMesh || sharedMesh.owner != this)
				{
					sharedMesh = sharedMesh ? (Mesh)sharedMesh.Copy() : new Mesh();
					sharedMesh.owner = this;
				}
				return sharedMesh;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool receiveShadows = true;
		public bool useLightProbes = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
		public Rendering.ReflectionProbeUsage reflectionProbeUsage = Rendering.ReflectionProbeUsage.BlendProbes;
		public Material sharedMaterial;

		// Gives this renderer its own copy of the shared material on first use.
		public Material material
		{
			get
			{
				if (!sharedMaterial || sharedMaterial.owner != this)
				{
					sharedMaterial = sharedMaterial ? new Material(sharedMaterial) : new Material();
					sharedMaterial.owner = this;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static List<KeyValuePair<Vector3, Color>> spheres = new List<KeyValuePair<Vector3, Color>>();

		/// <summary>
		/// The radius is ignored and the sphere is only recorded; Unity's DrawSphere draws a solid
		/// sphere of that radius in the Scene view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius)
		{
			spheres.Add(new KeyValuePair<Vector3, Color>(center, color));
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
	public enum ReflectionProbeUsage { Off, BlendProbes }
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}
}
