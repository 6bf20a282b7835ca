using UnityEngine;

public class ImageRepeatercities : MonoBehaviour {

	public float speed;
	public GameObject[] images;
	
	
	// Use this for initialization
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			// Expects exactly four images ordered left to right, since the indices below are
			// fixed.
			for(int i=0;i<images.Length;i++){
				Vector3 temp = images[i].transform.position;
				images[i].transform.position = new Vector3 (temp.x - speed, temp.y, temp.z); 
				
				// The leftmost image is rotated to the end and placed one 20.48 width right of the
				// new third image. The image shifted into this slot has not moved yet, so the slot
				// is taken again.
				if (images[i].transform.position.x<=-20.48f) {
					rearrangeGameobjects();
					images[3].transform.position=new Vector3 (images[2].transform.position.x+20.48f, temp.y, temp.z);
					i--;
				}
			}
		}	
	}
	
	void rearrangeGameobjects(){
		GameObject holdgameObject=images[0];
		images[0]=images[1];
		images[1]=images[2];
		images[2]=images[3];
		images[3]=holdgameObject;
	}
}
