using UnityEngine;

public class PlayerControl : MonoBehaviour {

	// Upward force of a jump, as set in the inspector.
	public float jumpForce = 1000f;

	public void ActionJump () {
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
	}
}
