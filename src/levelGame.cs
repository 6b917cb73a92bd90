using UnityEngine;

public class levelGame : MonoBehaviour {

	private PlayerControl playerControl;
	public int level = 1;


	// Use this for initialization
	void Start () {
		guiText.text = "Level: " +  level;
		playerControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Returns 0 when the key is unset, replacing the inspector value each frame.
		level = PlayerPrefs.GetInt ("level");
		guiText.text = "Level: " +  level;
	}
}
