using UnityEngine;

public class agianst : MonoBehaviour
{
    private int score;
    public Rigidbody rb;
    public bool wasHitByPlayer;
    public float uplimit = 5;
    public float lower = -5;

    // Start is called before the first frame update
    void Start()
    {
       rb = GetComponent<Rigidbody>(); 
    }

    // Update is called once per frame
    void Update()
    {
        if (GUIManager.Instance.currentState == GUIManager.MainStates.Game)
        {
            Movement();//movement of car to disable or enable when paused
        }
   
    }

    void Movement()
    {
        if(transform.position.x > uplimit)
        {
            rb.constraints = RigidbodyConstraints.None;
            rb.AddForce(new Vector3(-1,0.3f,0.5f) * -15, ForceMode.Impulse);

        }


        if (transform.position.x < lower)
        {
            rb.constraints = RigidbodyConstraints.None;
            rb.AddForce(new Vector3(1,0.3f,0.5f) * -15, ForceMode.Impulse);
        }
        
        float moveSpeed = 5;
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
    }

    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("against detect it ");
        if (coll.gameObject.tag == "Player")
        {
            SoundManager.Instance.PlayAgainstCarSound();
            Debug.Log("SCore ADDED");
             wasHitByPlayer = true;   
            rb.constraints = RigidbodyConstraints.None;
            if(coll.gameObject.transform.position.x > gameObject.transform.position.x)
            {
                Debug.Log("APPLYING RIGHT");
                rb.AddForce(new Vector3(-1,0.15f,0.5f) * 900 * Time.deltaTime, ForceMode.Impulse); // apply a force away from the impact of the player
            }
            else
            {
                Debug.Log("APPLYING LEFT");
                rb.AddForce(new Vector3(1,0.15f,0.5f) * 900 * Time.deltaTime, ForceMode.Impulse); // apply a force away from the impact of the player
            }
            
        }
        print("car are hit from player!");

    }
}
