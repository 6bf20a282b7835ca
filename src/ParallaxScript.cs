using UnityEngine;

public class ParallaxScript : MonoBehaviour {

    public Renderer rend;

    public float scrollSpeed = 0.5f;   
	// Use this for initialization
	void Start () {
        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale != 0)
        {
            // Scaled Time.time stops while the game is paused. For example, a speed of 0.5 gives
            // an offset of 2 after 4 seconds.
            float offset = Time.time * scrollSpeed;
            // Reading rend.material gives this renderer its own material instance.
            rend.material.mainTextureOffset = new Vector2(offset, 0);
        }
	}
}
