using UnityEngine;

public class plus_score : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Floats up 0.35 units over 0.8 s. It is destroyed at 1 s, after the move ends.
		iTween.MoveTo(gameObject, transform.position + new Vector3(0, .35f), .8f);
		Destroy(gameObject, 1f);
	}
}
