/*
 * Moves a truck forward at 10 units per second while the game is in Game. It turns to face the
 * player only while it is more than 10 units ahead in z and the player is above y 0.5. Otherwise
 * it returns to its spawn rotation.
 */
using UnityEngine;

public class truck : MonoBehaviour
{
    private GameObject target;
    private Quaternion originalRotation;
    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        originalRotation = transform.rotation;
        target = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (GUIManager.Instance.currentState == GUIManager.MainStates.Game)
        {
            
        Movement();
        if (target != null)
        {
            if(transform.position.z > target.transform.position.z + 10f && target.transform.position.y > .5f)
            {
             transform.LookAt(target.transform);
            }
            else
            {
                transform.rotation = originalRotation;
            }
        }
        }
        
            
    }
     void Movement()
    {
        // Called every frame of play, so the truck clip is started again each frame.
        SoundManager.Instance.PlayTruckCarSound();
        float moveSpeed = 10;
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
    }
}
