/*
 * StopAnimator destroys the game object this component is attached to.
 */
using UnityEngine;

public class onClickItem : MonoBehaviour {

	void StopAnimator()
{
	
		Destroy(gameObject);
	
}
}
