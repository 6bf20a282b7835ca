using UnityEngine;

public class ImageRepeater : MonoBehaviour {

	public float speed;
	
	// Use this for initialization
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			
			gameObject.transform.position = new Vector3 (temp.x + speed, temp.y, temp.z); 
			
			// Past 20.42 the image jumps back 81.68 units, four widths of 20.42, to -61.26.
			if (gameObject.transform.position.x>20.42f) {
				gameObject.transform.position = new Vector3 (-61.26f, temp.y, temp.z);       
			}
		}
	}
}
