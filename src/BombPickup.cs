using UnityEngine;

public class BombPickup : MonoBehaviour {

	Animator anim;
	
	bool landed;
	
	void Awake()
	{
		// Setting up references.
		anim = transform.root.GetComponent<Animator>();
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		// If the colliding gameobject is the player...
		if(other.tag == "Player")
		{
			// Give the player another bomb.
			other.GetComponent<LayBombs>().bombCount++;
			
			// Destroy the pickup.
			Destroy(transform.root.gameObject);
		}
		else if(other.tag == "ground" && !landed)
		{
			
			if (anim != null)
				anim.SetTrigger("Land");
			
			// Detached before the Rigidbody2D is added so it moves on its own; landed keeps later
			// ground hits from landing again.
			transform.parent = null;
			
			// Add a rigidbody.
			gameObject.AddComponent<Rigidbody2D>();
			
			landed = true;
		}
	}
}
