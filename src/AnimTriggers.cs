/*
 * Sets the Animator's JumpDown flag while this object overlaps a trigger named JumpTrigger, and
 * clears it when the object leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimTriggers : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "JumpTrigger"){
			animator.SetBool("JumpDown", true);
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.name == "JumpTrigger"){
			animator.SetBool("JumpDown", false);
		}
	}

	

}
