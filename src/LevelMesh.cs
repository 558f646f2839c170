/*
 * Base for editable level meshes. Start sets up the ProceduralMesh with material, pivot and scale,
 * then calls UpdateMesh, which subclasses override to emit geometry. In the editor outside play
 * mode, the mesh uses instanced data and Update rebuilds it every frame. In play mode it uses
 * shared data, is built once, and the component disables itself.
 */
using UnityEngine;
using MeshGenerator;

//This script is used for the base for all level meshes that need to store their data seperately
//This script requires a procedural mesh script and other components, which are instantiated at runtime.
//This is so the level parts can keep their strutcture but mesh data can be shared between meshes

[RequireComponent(typeof(ProceduralMesh))]
[ExecuteInEditMode]
public class LevelMesh : MonoBehaviour
{
	public bool updateRuntime;
	public Material material;
	[SerializeField]
	protected ProceduralMesh mesh;
	public bool ignoreInCombine;
	public Vector3 pivot = Vector3.zero;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;

	protected virtual void Start ()
	{
		//Make the mesh render component to not clutter the editor hierarchy
		MeshRenderer renderComponent = GetComponent <MeshRenderer> ();
		// Both lookups are used without a null check, so a MeshFilter and MeshRenderer must exist
		// when Start runs.
		GetComponent <MeshFilter> ().hideFlags = HideFlags.HideInInspector;
		renderComponent.hideFlags = HideFlags.HideInInspector;
		
		//Disable some renderer options that are expensive and not needed
		renderComponent.receiveShadows = false;
		renderComponent.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		renderComponent.useLightProbes = false;
		renderComponent.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		//Pass variables to mesh component
		if (Application.isPlaying)
		{
			mesh = GetComponent<ProceduralMesh>();
			mesh.material = material;
			mesh.useInstancedMaterial = false;
			mesh.useInstancedMesh = false;
			mesh.useTexcoordsAsActualSize = true;
			mesh.pivot = pivot;
			mesh.scale = scale;
			UpdateMesh();
			// Disabling stops Update, so pivot or scale changes made later in play take effect
			// only if the component is re-enabled.
			enabled = false;
		}
		else
		{
			mesh = GetComponent<ProceduralMesh>();
			mesh.material = material;
			mesh.useInstancedMaterial = true;
			mesh.useInstancedMesh = true;
			mesh.useTexcoordsAsActualSize = true;
			mesh.pivot = pivot;
			mesh.scale = scale;
			UpdateMesh();
		}
	}
	
	protected virtual void Update()
	{
		if (updateRuntime || (Application.isEditor && !Application.isPlaying))
		{
			mesh.pivot = pivot;
			mesh.scale = scale;
			UpdateMesh();
		}
	}
	
	protected virtual void UpdateMesh()
	{
		
	}
}
