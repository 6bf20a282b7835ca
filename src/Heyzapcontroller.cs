using UnityEngine;
using System.Collections;
using Heyzap;

public class Heyzapcontroller : MonoBehaviour {

	// Use this for initialization
	void Start() {
	
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);  
		StartCoroutine(startSuite());
	}
	
	// Update is called once per frame
	void Update() {
	
	}

	/// <summary>
	/// Opens the mediation test suite 5 seconds after the SDK is started above.
	/// </summary>
	IEnumerator startSuite() {
	
		yield return new WaitForSeconds(5);
		HeyzapAds.ShowMediationTestSuite();
	}
}
