/*
 * Eases the object towards the world point of the latest touch on the left half of the screen,
 * covering 2.5% of the remaining gap each unpaused frame.
 */
using UnityEngine;

public class DragScript : MonoBehaviour
{
	
	public Vector3 realPos;
	public Vector3 tempPos;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.timeScale != 0) {	

			if (transform.position != realPos) {
				// A target at the world origin counts as unset, so nothing moves before the first
				// touch.
				if (realPos.x != 0 || realPos.y != 0) {
					transform.position = Vector3.Lerp (transform.position, realPos, 0.025f);
				}
			}

			if (Input.touchCount > 0) {

				Vector3 touchPosition = Input.GetTouch (0).position;
				double halfScreenWidth = Screen.width / 2d;
				if (touchPosition.x < halfScreenWidth) {

					tempPos = touchPosition;
					tempPos.z = 0;
					realPos = Camera.main.ScreenToWorldPoint (tempPos);
					realPos.z = 0;
				}		
			}
		}
	}
}
