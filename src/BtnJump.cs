/*
 * Handles a press on an on-screen button by its configured type: Jump finds the object named hero
 * and calls ActionJump on its PlayerControl, while the other types only print their name.
 */
using UnityEngine;

public class BtnJump : MonoBehaviour {

	public enum ButtonPlayType
	{
		Jump,Shoot,Next,Pre
	}
	public ButtonPlayType typeButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		switch (typeButton) {
		case ButtonPlayType.Jump:
				
			PlayerControl hero = GameObject.Find("hero").GetComponent<PlayerControl>();
			hero.ActionJump();
			break;
		case ButtonPlayType.Shoot:
			print ("Shoot");
			break;
		case ButtonPlayType.Next:
			print ("Next");
			break;
		case ButtonPlayType.Pre:
			print ("Pre");
			break;
		default:
			break;
		}
	}
}
