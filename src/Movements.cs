/*
 * Drives the player's car while GUIManager is in Game. Each frame Movement pushes the car forward,
 * steers it from tilt or axis input and knocks it off the road once it leaves the x range. Hitting
 * a truck also ends control by clearing notHitYet. Falling below y -1 at any point sets Gameover
 * and records lastZ.
 */
using UnityEngine;

public class Movements : MonoBehaviour
{
    public Rigidbody rb;
    private Vector3 initialPosition;
    public float uplimit = 18;
    public float lower = -18;
    /// <summary>
    /// Once false, Movement is never called again, leaving the car to physics.
    /// </summary>
    public bool notHitYet = true;



    void Start()
    {
        rb = GetComponent<Rigidbody>();
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GUIManager.Instance.currentState == GUIManager.MainStates.Game)
        {
            if(notHitYet == true)
            {
                Movement();
            }


            // Checked even after a hit, so a crash or knock-off that drops the car ends the game.
            if (transform.position.y < -1)
            {
                GUIManager.Instance.currentState = GUIManager.MainStates.Gameover;
                GUIManager.Instance.lastZ = transform.position.z;
                Time.timeScale = 1;
            }
            
        }

    }
    private void OnCollisionStay(Collision coll)
    {

    }
    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("MY NAME:" + coll.gameObject.name + "," + coll.gameObject.tag);
        if (coll.gameObject.tag == "truck")
        {
            notHitYet = false;
            Debug.Log("Positions: " + coll.gameObject.transform.position.x + " & " + gameObject.transform.position.x);
            SoundManager.Instance.PlayCarCrashSound();
            rb.constraints = RigidbodyConstraints.None;
           
            // A truck at smaller x pushes the car toward +x, away from the truck.
            if  (coll.gameObject.transform.position.x < gameObject.transform.position.x)
            {
                Debug.Log("APPLYING RIGHT");
                rb.AddForce(new Vector3(1,0.15f,0.5f)*30, ForceMode.Impulse); // apply a force away from the impact of the player
                rb.angularVelocity = new Vector3(44,44,50);

            }
            else
            {
                Debug.Log("APPLYING LEFT");
                rb.AddForce(new Vector3(-1,0.15f,0.5f)*30, ForceMode.Impulse); // apply a force away from the impact of the player
                rb.angularVelocity = new Vector3(44,44,-50);
            }

        }
        foreach (ContactPoint contact in coll.contacts)
        {
            Debug.DrawRay(contact.point, contact.normal, Color.red);
        }

         if(coll.gameObject.tag == "new")
        {
            Destroy(gameObject);
        }
    }
    void Movement()
    {
        // Adds 10 units/s² up to a cap of 50; at 60 fps that is about 0.17 per frame.
        if(rb.velocity.z < 50)
        {
            rb.velocity += new Vector3(0,0,10) * Time.deltaTime;
        }

        if (transform.position.x > uplimit)
        {
            rb.constraints = RigidbodyConstraints.None;
            notHitYet = false;
            // (-1,0.3,0.5)*-15 gives (15,-4.5,-7.5), an impulse toward +x and down.
            rb.AddForce(new Vector3(-1,0.3f,0.5f) * -15, ForceMode.Impulse);
        }


        if (transform.position.x < lower)
        {
            rb.constraints = RigidbodyConstraints.None;
            notHitYet = false;
            rb.AddForce(new Vector3(1,0.3f,0.5f) * -15, ForceMode.Impulse);
        }
       

        // Below 20 the whole velocity is replaced, so its x and y parts are reset to 0.
        if(rb.velocity.z <20)
        {
            rb.velocity = new Vector3(0 , 0, 20);
        }

       


        float horizontalInput = 0.0f;
        if(Application.platform == RuntimePlatform.Android)
        {
            horizontalInput = Input.acceleration.x;
        }
        else
        {
            horizontalInput = Input.GetAxis("Horizontal");
        }


        rb.AddForce(Vector3.right * 6000 * horizontalInput * Time.deltaTime);

        // Yaw follows input directly, for example 10 degrees at input 1.
        float rot = 10 * horizontalInput;
        transform.eulerAngles = new Vector3(0, rot, 0);
    }
}
