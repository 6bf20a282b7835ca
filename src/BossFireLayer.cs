using UnityEngine;

public class BossFireLayer : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        ParticleSystemRenderer Particles = gameObject.GetComponent<ParticleSystemRenderer>(); 
        // Order 2 draws the fire above lower-ordered sprites on the foreground layer.
        Particles.sortingLayerName = "foreground";
		Particles.sortingOrder = 2;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
