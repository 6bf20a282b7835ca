/*
 * Enemy that circles a centre point for about 3 s and then homes in on the player. Player contact
 * destroys both. Player bullets and missiles subtract the selected fighter's stored gun or missile
 * power from its health, and it explodes at zero or below.
 */
using UnityEngine;

public class CircullarEnemy : MonoBehaviour {

    public Transform center;
    public float degreesPerSecond = 65f;
    private Vector3 v;
    private Vector3 startingPos;
    private float timecount;
    private float starttime;
    private float sec;
    private bool circleComplete = false;
    public GameObject AircraftExplosion;
    int EnemyHealth = 1;
    // Use this for initialization
    void Start () {
        // Offset from the centre that Update rotates each frame; its length sets the orbit radius.
        v = transform.position - center.position;
        startingPos = transform.position;
        starttime = Time.time;
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.timeScale != 0f)
        {  
            if (circleComplete == false)
            {
                // The rate is doubled, so 65 gives 130° per second, about 390° (just over one
                // turn) during the 3 s orbit.
                v = Quaternion.AngleAxis(degreesPerSecond * Time.deltaTime * 2, Vector3.back) * v;
                transform.position = center.position + v;
                timecount = Time.time - starttime;
                sec = timecount % 60f;
                if (sec > 3f)
                {
                    circleComplete = true;
                }
            }
            else
            {
                float speed = 3f;
                float step = speed * Time.deltaTime; // calculate distance to move
                if(GameObject.FindGameObjectWithTag("Player") != null)
                {
                    // Homing moves 3 units per second straight at the player's current position,
                    // and the enemy stops while no player exists.
                    transform.position = Vector3.MoveTowards(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position, step);
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
        else if (other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)")
        {
            MenuManager Manager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuManager>();
            if (other.gameObject.name == "Bullet(Clone)")
            {
                // Damage comes from PlayerPrefs keyed by fighter name plus "Gun" or "Missiles".
                // FighterNames is indexed by SelectedFighter - 8, so fighter 8 reads entry 0.
                int FighterBullet = PlayerPrefs.GetInt(Manager.FighterNames[Manager.SelectedFighter - 8] + "Gun");
                EnemyHealth = EnemyHealth - FighterBullet;
            }
            else if (other.gameObject.name == "Missile(Clone)")
            {
                int FighterMissile = PlayerPrefs.GetInt(Manager.FighterNames[Manager.SelectedFighter - 8] + "Missiles");
                EnemyHealth = EnemyHealth - FighterMissile;
            }
            if (EnemyHealth <= 0)
            {
                Destroy(gameObject);
                // Instantiate still works after Destroy because destruction is deferred to the end
                // of the frame.
                Instantiate(AircraftExplosion, gameObject.transform.position, Quaternion.identity);
            }
            Destroy(other.gameObject);
        }
    }
}
