using UnityEngine;

public class actionShoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 public void OnMouseDown()
	{
		
	}
	 public void OnMouseUp()
	{
		// GameObject.Find returns null when no object is named Gun, and GetComponent would then
		// throw.
		GameObject.Find("Gun").GetComponent<Gun>().isShoot=true;
	}
}
