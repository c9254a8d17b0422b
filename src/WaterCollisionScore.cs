using UnityEngine;

public class WaterCollisionScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider coll)
    {
        Debug.Log("-----olamba = " + coll.gameObject.name);
        if (coll.gameObject.tag == "enemy") //or check if collider component is not null, better by tag for performance
        {
            if(coll.gameObject.GetComponent<agianst>().wasHitByPlayer)
            {
                coll.gameObject.GetComponent<agianst>().wasHitByPlayer = false;
                ScoreManager.Instance.score++;
            }
            Destroy(coll.gameObject);

        }
        else if(coll.gameObject.tag == "Player")
        {
            GUIManager.Instance.currentState = GUIManager.MainStates.Gameover;
            GUIManager.Instance.lastZ = coll.gameObject.transform.position.z;
            Time.timeScale = 0;
        }

    }
}
