/*
 * Runs menu button actions: releasing the mouse plays a half-second punch-scale animation, whose
 * completion callback picks an action by scene and object name. Escape exits the game, guarded by
 * a flag for one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActionClickButton : MonoBehaviour {

	bool exit = true;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && exit)
		{
			// Cleared before the coroutine starts, so repeated Escape presses during the
			// one-second wait don't call ExitGame again.
			exit = false;
			StartCoroutine(exitGanme());
		}
	}

	IEnumerator exitGanme()
	{
		cls_public.ExitGame();
		yield return new WaitForSeconds(1);
		exit = true;
	}

	void OnMouseDown()
	{
	}
	
	void OnMouseUp()
	{
		iTween.PunchScale(gameObject,iTween.Hash("x",0.2f,"y",0.2f,"time",0.5f,"oncomplete","complete"));
	}
	
	void complete()
	{
		switch (Application.loadedLevelName)
		{
		case "MainMenu":
			switch (this.gameObject.name) {
			case "btn_play":
				print ("click btn play");
				PlayerPrefs.SetInt("Score",0);
				PlayerPrefs.SetInt("level",1);
				cls_public.ShowAdmodFull();
				Application.LoadLevel("GamePlay");
				break;
			case "btnSound":
				
				break;
			case "btn_quitgame":
				print ("click btn Music");
				cls_public.ExitGame();
				break;
			default:
				break;
			}
			break;
		default:
			break;
		}
	}
}
