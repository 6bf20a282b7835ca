/*
 * Drags the Player toward the first held touch, but only when that touch lies more than 2 world
 * units left of the missile button.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Touch t = Input.GetTouch (0);

			if (t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Moved) {
				Vector3 touchPosition = Camera.main.ScreenToWorldPoint (new Vector3 (t.position.x, t.position.y, 10));
				Vector3 MissilePosition = GameObject.Find ("GamePlayCanvas").transform.Find ("MissileButton").position;

				Debug.Log ("touchPosition  " + touchPosition.x);
				Debug.Log ("MissileButtonPosition  " + MissilePosition.x);
			
				Vector3 ScreenPosToWorldPos = Camera.main.ScreenToWorldPoint (MissilePosition);
				if (touchPosition.x < ScreenPosToWorldPos.x - 2.0f) {
					Transform playerTransform = GameObject.FindGameObjectWithTag ("Player").transform;
					// The Lerp factor is deltaTime times 2.5, about 0.04 at 60 frames per second,
					// so the player covers roughly 4 percent of the remaining gap each frame and
					// eases in.
					playerTransform.position = Vector3.Lerp (playerTransform.position, touchPosition, Time.deltaTime * 2.5f);
				}
			}
		}
	}
}
