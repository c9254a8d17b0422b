using UnityEngine;

public class CreateRoad : MonoBehaviour {
	public GameObject player;
	public GameObject road;
	public GameObject car;
	public GameObject trucks;
	public GameObject random;
	public GameObject destroyPlayer;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider col){
		// The new section is placed three parent z-scales ahead at x 0; for example, z 0 with
		// scale 10 gives z 30.
		if (col.gameObject.tag == "Player") {
			 	// if the moving object has "Player" tag
			Instantiate(road, new Vector3(0, 0,transform.parent.position.z+3 *transform.parent.localScale.z), transform.parent.rotation);

			// Integer ranges give a truck x from -4 to 3 and an extra 0 to 2 ahead.
			Instantiate(trucks,new Vector3(Random.Range(-4, 4), 2,transform.parent.position.z+Random.Range(0,3)+3 *transform.parent.localScale.z), trucks.transform.rotation);
			// The car x is -3 to 2, placed 3 to 5 units into the new section.
			Instantiate(car,new Vector3(Random.Range(-3, 3), 2,Random.Range(3, 6)+transform.parent.position.z+3 *transform.parent.localScale.z), car.transform.rotation);

		}

	}
}
