/*
 * Moves and removes boss split shots. Only objects named SplitMissileSmall(Clone) fly along their
 * local left at 2 units/s. Any copy is destroyed on touching the named edge colliders, or together
 * with the player on touching the player.
 */
using UnityEngine;

public class Boss5SplitMissile : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 0f)
        {
            if (gameObject.name == "SplitMissileSmall(Clone)")
            {
                transform.Translate(Vector3.left * Time.deltaTime * 2f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
        if( other.gameObject.name == "TopCollider" || other.gameObject.name == "BottomCollider" || other.gameObject.name == "RightCollider" || other.gameObject.name == "LeftCollider")
        {
            Destroy(gameObject);
        }
    }
}
