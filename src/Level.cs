/*
 * Holds per-level settings and drives the main camera. Start applies the gravity multiplier and
 * starts any looping ambient clip. LateUpdate eases the camera toward the players' average
 * position, clamped to the level bounds, and pushes it back and widens its view by
 * distanceBetweenTargets. That value is reset to zero each frame, so it must be written again
 * every frame. EnableDeathCam starts a one-time slow-motion sequence.
 */
using UnityEngine;
using MeshGenerator;

public class Level : MonoBehaviour
{
	public Material baseMaterial;

	public static Level Current
	{
		get;
		private set;
	}

	[System.Serializable]
	public class CameraBounds
	{
		[SerializeField]
		public float minX = -1f;
		[SerializeField]
		public float maxX = 1f;
		[SerializeField]
		public float minZ = -2f;
		[SerializeField]
		public float maxZ = 8f;
		[SerializeField]
		public Vector3 centerPoint = Vector3.zero;
		[SerializeField]
		public float minDistance = 6f;
		[SerializeField]
		public float maxDistance = 8f;
		[SerializeField]
		public float minHeight = 1f;
		[SerializeField]
		public float maxHeight = 6f;
		[SerializeField]
		public Vector3 offset = Vector3.zero;
		[SerializeField]
		public float lookRotationSpeed = 0.1f;
		[SerializeField]
		public float moveSpeed = 0.3f;
	}

	public CameraBounds cameraBounds;

	private Camera mainCamera;

	public bool disableCameraControl;

	private Vector3 cameraTargetPosition;
	private Vector3 cameraPreferredPosition;

	public float distanceBetweenTargets;

	public string friendlyName = "level";
	public int unlockLevel = 1;

	public float ambientSoundLevel = 0.2f;
	public float gravityMultiplier = 1f;

	public bool disableDynamicCamera;

	private bool deathCamEnabled;

	private void Awake()
	{
		Current = this;
	}

	void Start ()
	{
		// Scales Earth gravity; a multiplier of 0.5 gives -4.905 on Y, and the setting is global
		// to the physics scene.
		Physics.gravity = new Vector3(0f, - 9.81f * gravityMultiplier, 0f);
		
		mainCamera = Camera.main;

		AudioSource ambientAudio = GetComponent<AudioSource>();
		if (ambientAudio)
		{
			ambientAudio.loop = true;
			ambientAudio.volume = ambientSoundLevel;
			if (ambientAudio.clip)
			{
				ambientAudio.Play();
			}
		}
	}
	
	void Update ()
	{
		if (null == mainCamera)
		{
			mainCamera = Camera.main;
		}
	}

	void LateUpdate ()
	{
		if (GameManager.instance && !disableCameraControl)
		{
			// Runs on unscaled time so it works at timeScale 0.1: one real second passes first,
			// then timeScale rises 0.2 per real second, reaching 1 after about 4.5 seconds.
			if (deathCamEnabled)
			{
				if (stopTimer > 0f)
				{
					stopTimer -= Time.unscaledDeltaTime;
				}
				else
				{
					Time.timeScale = Mathf.MoveTowards(Time.timeScale, 1f, Time.unscaledDeltaTime * 0.2f);
				}

				// Below half speed the offset moves 5 units per real second toward the side
				// target; after that it drifts back toward the original offset at 0.1 per second.
				cameraBounds.offset = Vector3.MoveTowards(cameraBounds.offset, Time.timeScale < 0.5f ? targetOffset : originalOffset, Time.timeScale < 0.5f ? Time.unscaledDeltaTime * 5f : Time.unscaledDeltaTime * 0.1f);
			}

			// The spread lifts and pushes the aim point forward; a spread of 2 adds (0, 1.7, 2) to
			// the players' average.
			cameraTargetPosition = GameManager.instance.PlayerAveragePosition;

			cameraTargetPosition += new Vector3(0f, distanceBetweenTargets - 0.3f,  distanceBetweenTargets);

			cameraPreferredPosition = transform.TransformPoint(cameraTargetPosition + cameraBounds.offset);

			// The aim point above already used the spread, so zeroing here only removes it from
			// the clamped position and the field of view.
			if (disableDynamicCamera)
			{
				distanceBetweenTargets = 0f;
			}

			cameraPreferredPosition.x = Mathf.Clamp(cameraPreferredPosition.x, cameraBounds.minX, cameraBounds.maxX);
			// The spread is added after clamping, so it can carry the camera past maxZ and
			// maxHeight; a spread of 10 adds 5.3 to each and widens the view to 62 degrees.
			cameraPreferredPosition.z = Mathf.Clamp(cameraPreferredPosition.z, cameraBounds.minZ, cameraBounds.maxZ) + distanceBetweenTargets * 0.53f;
			cameraPreferredPosition.y = Mathf.Clamp(cameraPreferredPosition.y, cameraBounds.minHeight, cameraBounds.maxHeight) + distanceBetweenTargets * 0.53f;

			mainCamera.fieldOfView = 60f + distanceBetweenTargets * 0.2f;

			Vector3 targetDirection = (cameraTargetPosition - cameraPreferredPosition);

			mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, Quaternion.LookRotation(targetDirection), Time.unscaledDeltaTime * cameraBounds.lookRotationSpeed);
			
			mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, cameraPreferredPosition, Time.unscaledDeltaTime * cameraBounds.moveSpeed);

			distanceBetweenTargets = 0f;
		}
	}

	private float stopTimer = 1f;
	private Vector3 originalOffset;
	private Vector3 targetOffset;
	public void EnableDeathCam()
	{
		if (!deathCamEnabled)
		{
			originalOffset = cameraBounds.offset;
			// Shifts the camera to the side opposite the players' aim point; at positive x this
			// gives an offset of (-1, 0, 1).
			targetOffset = new Vector3(-Mathf.Sign(cameraTargetPosition.x), 0f, 1f);
			Time.timeScale = 0.1f;
			deathCamEnabled = true;
		}
	}

	public GameObject AddQuad()
	{
		//Add a new quad to the level
		GameObject newQuad = new GameObject("Quad");
		Quad quadComponent = newQuad.AddComponent<Quad>();
		quadComponent.material = baseMaterial;
		newQuad.transform.parent = transform;
		
		return newQuad;
	}
	
	public GameObject AddTube()
	{
		//Add a new tube to the level
		GameObject newTube = new GameObject("Tube");
		Tube tubeComponent = newTube.AddComponent<Tube>();
		tubeComponent.material = baseMaterial;
		newTube.transform.parent = transform;
		
		return newTube;
	}
	
	public GameObject AddCube()
	{
		//Add a new cube to the level
		GameObject newCube = new GameObject("Cube");
		Cube cubeComponent = newCube.AddComponent<Cube>();
		cubeComponent.material = baseMaterial;
		
		//Parent to the level
		newCube.transform.parent = transform;
		
		return newCube;
	}
}
