using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Unlike the camera, this never looks the player up.
		if (player != null) {	// if player doesn't null
			// It stays 200 units behind the player on z, keeping its own height.
			transform.position = new Vector3 (player.transform.position.x, transform.position.y, player.transform.position.z - 200);	// position will follow to player
		}
	}
}
