using UnityEngine;

public class SkyBoxHandler : MonoBehaviour {
	public Material[] SkyBoxes;		// define all skybox material
	private Material currentSkybox;
	private int index;
	private float rot;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the upper bound, so every index is valid.
		index = Random.Range (0, SkyBoxes.Length);	 // choice one skybox randomly
		currentSkybox = SkyBoxes[index];
		RenderSettings.skybox = currentSkybox;
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.5 degrees per second, a full turn takes 720 seconds.
		rot += 0.5f * Time.deltaTime;
		rot %= 360;
		currentSkybox.SetFloat ("_Rotation", rot);
	}
}
