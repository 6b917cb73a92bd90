/*
 * Spawns a copy of mb at this object's local x and y, with z set to 1, after 1 second and then
 * every 30 seconds.
 */
using UnityEngine;

public class createMb : MonoBehaviour {

	public GameObject mb;
	void Start () {
		InvokeRepeating("createMaybay", 1, 30);
	}
	
void Update () {
	
	}
	void createMaybay()
	{
		Vector3 _pos=new Vector3(this.gameObject.transform.localPosition.x,this.gameObject.transform.localPosition.y,1);
		GameObject.Instantiate(mb,_pos,Quaternion.identity);
	}
}
