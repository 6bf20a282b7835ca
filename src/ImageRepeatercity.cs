/*
 * Scrolls a background tile each frame and wraps it once it passes the right edge, either by a
 * fixed jump or by placing it behind a sibling tile.
 */
using UnityEngine;

public class ImageRepeatercity : MonoBehaviour {

	public float speed;
	public int layer=1;
	
	// Use this for initialization
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update() {
		if (Time.timeScale != 0) {
			Vector3 temp = gameObject.transform.position;
			
			gameObject.transform.position = new Vector3 (temp.x + speed, temp.y, temp.z); 
			
			if(layer==1){
				if (gameObject.transform.position.x>20.42f) {
					// The jump of 81.68 equals four 20.42 widths.
					gameObject.transform.position = new Vector3 (-61.26f, temp.y, temp.z);       
				}
			}else{
				if(gameObject.transform.position.x>=20.48f){
				// The name must parse as an integer, and tiles 1 to 4 form a ring in which 1
				// follows 4.
				int current = int.Parse (gameObject.name);
				int prev;
				
				if(current==1){
					prev=4;
				}else{
					prev=current-1;
				}
				
				Transform previous=gameObject.transform.parent.Find(prev.ToString());
					

				gameObject.transform.position=new Vector3 (previous.position.x-20.48f, temp.y, temp.z);
				  
				}
			}
			
			
			
		}
	}
}
