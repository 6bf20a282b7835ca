/*
 * Scrolls the object by speed each frame and, once x reaches startPosition, jumps it to
 * lastPosition with y and z kept, so the tiles loop endlessly.
 */
using UnityEngine;

public class ImageRepeatersnow : MonoBehaviour {

	public float speed;
	public float lastPosition;
	public float startPosition;
	
	// Use this for initialization
	void Start() {
	
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			
			gameObject.transform.position = new Vector3 (temp.x + speed, temp.y, temp.z); 
			
			if (gameObject.transform.position.x>=startPosition) {
				gameObject.transform.position = new Vector3 (lastPosition, temp.y, temp.z);       
			}
		}
	}
}
