/*
 * Draws the current, best and target scores with IMGUI whenever the saved isDialogUpLoad value is
 * 1. Before drawing, it sets BestScore to the saved Score if BestScore is missing or lower. Label
 * rectangles are laid out for an 800 by 480 screen and scaled to the real screen by separate width
 * and height ratios.
 */
using UnityEngine;

public class textName : MonoBehaviour {

	float _w_tyle;
	float _h_tyle;
	public Rect _rect_txt;
	public Rect _rect_txt2;
	public Rect _rect_txt3;
	Rect recttxt1;
	Rect recttxt2;
	Rect recttxt3;
	public  GUIStyle _style;
	int _fontSize;
	public  string txtCurrentScore="Name";
	public string txtBestScore="Email";
	public string txtTargetScore="Email";
	// Use this for initialization
	void Start () {
		// Keeps the designed size, because OnGUI overwrites _style.fontSize on every call and
		// would otherwise scale an already scaled value.
		_fontSize=_style.fontSize;
	}
	
	 void OnGUI()
	{
		int _isCheck=PlayerPrefs.GetInt("isDialogUpLoad");
		if(_isCheck==1)
		{
			// check best score
			if(PlayerPrefs.HasKey("BestScore"))
			{
				
				// gan Best score
				if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("BestScore"))
				{
					PlayerPrefs.SetInt("BestScore",PlayerPrefs.GetInt("Score"));
				}
			}else
			{
				PlayerPrefs.SetInt("BestScore",PlayerPrefs.GetInt("Score"));
			}
			
			
			// For example, on a 1600 by 960 screen both ratios are 2, so a rect at x 100 with
			// width 50 becomes x 200 with width 100.
			_w_tyle=Screen.width/800f;
			_h_tyle=Screen.height/480f;
			// The font scales with the width ratio, like the label rects.
			_style.fontSize = Mathf.RoundToInt(_w_tyle * _fontSize);
			
			_style.normal.textColor=Color.white;
		
			
			txtCurrentScore="Curren Score : "+PlayerPrefs.GetInt("Score").ToString();
			
			recttxt1=new Rect(_rect_txt.x*_w_tyle,_rect_txt.y*_h_tyle,_rect_txt.width*_w_tyle,_rect_txt.height*_h_tyle);
			GUI.Label(recttxt1,txtCurrentScore,_style);
			
			recttxt2=new Rect(_rect_txt2.x*_w_tyle,_rect_txt2.y*_h_tyle,
				_rect_txt2.width*_w_tyle,_rect_txt2.height*_h_tyle);
		
			txtBestScore="Best Score : "+PlayerPrefs.GetInt("BestScore").ToString();
			GUI.Label(recttxt2,txtBestScore,_style);
			
			recttxt3=new Rect(_rect_txt3.x*_w_tyle,_rect_txt3.y*_h_tyle,
				_rect_txt3.width*_w_tyle,_rect_txt3.height*_h_tyle);
		
			txtTargetScore="Target Score : "+PlayerPrefs.GetInt("TagetScore").ToString();
			GUI.Label(recttxt3,txtTargetScore,_style);

		}
	}
	
	
	void Update () {
	
	}
}
