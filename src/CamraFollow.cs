using UnityEngine;

public class CamraFollow : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// The camera only follows during the Game state.
		if (GUIManager.Instance.currentState == GUIManager.MainStates.Game) {		// detect current state
			if (player != null) {	// if player doesn't null
				// The camera keeps its own height and stays 8 units behind the player.
				transform.position = new Vector3 (player.transform.position.x, transform.position.y, player.transform.position.z - 8f);	// move camera
			} else {	// If player equals null
				// The tag lookup is retried every frame until a player exists.
				player = GameObject.FindGameObjectWithTag ("Player");		// find player
			}
		}
	}
}
