using UnityEngine;

public class actionPause : MonoBehaviour {

	bool paused;
	// Use this for initialization
	void Start () {
			
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMouseDown()
	{
		paused=!paused;
		if(paused)
		{
			// A time scale of 0 also halts iTween tweens and WaitForSeconds waits.
			Time.timeScale=0;
		}else
		{
			Time.timeScale=1;
		}
	}
}
