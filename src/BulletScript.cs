using UnityEngine;

public class BulletScript : MonoBehaviour {

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if(Time.timeScale != 0f)
        {
            Vector3 temp = gameObject.transform.position;
            // Moves 0.2 units per frame rather than per second, so speed follows the frame rate.
            // The bullet is removed past x = 20.42.
            gameObject.transform.position = new Vector3(temp.x + 0.2f, temp.y, temp.z);
            if (gameObject.transform.position.x > 20.42f)
            {
                Destroy(gameObject);
            }
        }
    }
}
