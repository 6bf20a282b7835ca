/*
 * Shows the frame time and frame rate in the top-left corner, smoothed so the label does not
 * flicker.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	
	float deltaTime = 0.0f;
	
	// Use this for initialization
	void Start() {
	
	}
	
	// Update is called once per frame
	void Update(){
		if (Time.timeScale != 0) {
			// Exponential average: each frame moves the value 10% toward the new frame time, so
			// 0.020 with a 0.030 frame becomes 0.021.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}
	}

	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();
		
		Rect rect = new Rect(0, 0, w, h * 2 / 100);

		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
	
}
