using UnityEngine;

public class Gun : MonoBehaviour {

	public GameObject rocket;
	// Set by actionShoot: the gun fires once and clears it.
	public bool isShoot;

	void Update () {
		if (isShoot) {
			isShoot = false;
			Instantiate(rocket, transform.position, Quaternion.identity);
		}
	}
}
