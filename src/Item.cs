using UnityEngine;

public class Item : MonoBehaviour {

	public int Row;
	public int Col;

	managerControl Manager () {
		return GameObject.Find("manager").GetComponent<managerControl>();
	}

	void OnMouseDown () {
		// The chain must match the kind of the tile pressed first.
		PlayerPrefs.SetInt("isValueClick", Manager().map[Row,Col]);
		Manager().List_Item(gameObject);
	}

	void OnMouseEnter () {
		if (Input.GetMouseButton(0))
			Manager().List_Item(gameObject);
	}

	// Unity sends this to the tile that was pressed, wherever the button is let go.
	void OnMouseUp () {
		Manager().ActionClick();
		Manager().RemoveList();
	}
}
