using UnityEngine;

public class LayBombs : MonoBehaviour {

	// The hero's bombs; BombPickup gives one more.
	public int bombCount = 0;
}
