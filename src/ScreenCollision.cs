/*
 * Frames the main camera's view with four box colliders, one just outside each screen edge, so
 * physics bodies inside cannot leave. Start creates the objects, gives each a heavy gravity-free
 * rigidbody and parents them here. It then measures the view in world units and sizes and places
 * each wall. The walls are placed once from the camera position at Start, and afterwards they move
 * only with this object.
 */
using UnityEngine;

public class ScreenCollision : MonoBehaviour {

    /// <summary>
    /// colDepth is each wall's thickness in world units, and zPosition is the z that all four walls
    /// share.
    /// </summary>
    public float zPosition, colDepth = 4;
    private Vector2 screenSize;

    private Transform topCollider;
    private Transform bottomCollider;
    private Transform leftCollider;
    private Transform rightCollider;

    private Vector3 cameraPos;

    // Use this for initialization
    void Start () {

        topCollider = new GameObject().transform;
        bottomCollider = new GameObject().transform;
        rightCollider = new GameObject().transform;
        leftCollider = new GameObject().transform;

        topCollider.name = "TopCollider";
        bottomCollider.name = "BottomCollider";
        rightCollider.name = "RightCollider";
        leftCollider.name = "LeftCollider";

        topCollider.gameObject.AddComponent<BoxCollider2D>();
        bottomCollider.gameObject.AddComponent<BoxCollider2D>();
        rightCollider.gameObject.AddComponent<BoxCollider2D>();
        leftCollider.gameObject.AddComponent<BoxCollider2D>();

        topCollider.gameObject.AddComponent<Rigidbody2D>();
        bottomCollider.gameObject.AddComponent<Rigidbody2D>();
        rightCollider.gameObject.AddComponent<Rigidbody2D>();
        leftCollider.gameObject.AddComponent<Rigidbody2D>();
        
        Rigidbody2D rigidbody = topCollider.gameObject.GetComponent<Rigidbody2D>();
        // Mass 1000 with gravity off means bodies that hit a wall barely move it.
        rigidbody.mass = 1000;
        rigidbody.angularDrag = 0;
        rigidbody.gravityScale = 0;
        
        rigidbody = bottomCollider.gameObject.GetComponent<Rigidbody2D>();
        rigidbody.mass = 1000;
        rigidbody.angularDrag = 0;
        rigidbody.gravityScale = 0;

        rigidbody = rightCollider.gameObject.GetComponent<Rigidbody2D>();
        rigidbody.mass = 1000;
        rigidbody.angularDrag = 0;
        rigidbody.gravityScale = 0;

        rigidbody = leftCollider.gameObject.GetComponent<Rigidbody2D>();
        rigidbody.mass = 1000;
        rigidbody.angularDrag = 0;
        rigidbody.gravityScale = 0;

        // Parenting comes before positioning, but the positions below are set in world space, so
        // the parent's placement does not shift them.
        topCollider.parent = transform;
        bottomCollider.parent = transform;
        rightCollider.parent = transform;
        leftCollider.parent = transform;

        // determine screensize in world space 
        cameraPos = Camera.main.transform.position;
        // Half the view width is the world distance from the bottom-left to the bottom-right
        // screen corner, halved; the next line gets half the height the same way.
        screenSize.x = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0.0f, 0.0f)), Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0.0f))) * 0.5f;
        screenSize.y = Vector2.Distance(Camera.main.ScreenToWorldPoint(new Vector2(0.0f, 0.0f)), Camera.main.ScreenToWorldPoint(new Vector2(0.0f, Screen.height))) * 0.5f;

        // right
        rightCollider.localScale = new Vector3(colDepth, screenSize.y * 2.0f, colDepth);
        // Each wall is offset by half its thickness so its inner face sits on the screen edge:
        // with half-width 8.89 and colDepth 4, the center is at camera x plus 10.89.
        rightCollider.position = new Vector3(cameraPos.x + screenSize.x + (rightCollider.localScale.x * 0.5f), cameraPos.y, zPosition);
        // left
        leftCollider.localScale = new Vector3(colDepth, screenSize.y * 2.0f, colDepth);
        leftCollider.position = new Vector3(cameraPos.x - screenSize.x - (leftCollider.localScale.x * 0.5f), cameraPos.y, zPosition);
        // top
        topCollider.localScale = new Vector3(screenSize.x * 2.0f, colDepth, colDepth);
        // The top and bottom walls span the full view width and use the same half-thickness offset
        // vertically.
        topCollider.position = new Vector3(cameraPos.x, cameraPos.y + screenSize.y + (topCollider.localScale.y * 0.5f), zPosition);
        // bottom
        bottomCollider.localScale = new Vector3(screenSize.x * 2.0f, colDepth, colDepth);
        bottomCollider.position = new Vector3(cameraPos.x, cameraPos.y - screenSize.y - (bottomCollider.localScale.y * 0.5f), zPosition);
    }
	
	// Update is called once per frame
	void Update () {
	}
}
