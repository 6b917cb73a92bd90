using UnityEngine;
using System.Collections;
using System.Collections.Generic;

struct _infor
{
	public int _row;
	public int _col;
	public GameObject _go;
	
}

public class managerControl : MonoBehaviour {

	public  GameObject  _go_line;
	public  GameObject  _go_plus_score;
	public GameObject lineBoom;
	public GameObject effectClick;
	public GameObject effectStart4;
	public GameObject numMove;
	public GameObject sumScore;
	public GameObject start1;
	public GameObject start2;
	public GameObject start3;
	bool isstart1, isstart2, isstart3;


	public  List<GameObject> lsItem = new List<GameObject>();

    public  List<Sprite> Sprites;

    public  List<Sprite> SpritesChange;

    /// <summary>
    /// Cell kinds: 0-4 are ordinary tiles, 5-9 are special tiles that also clear their row, and -1
    /// marks an emptied cell waiting for refill. Each value also indexes Sprites and SpritesChange.
    /// The array is sized from NumRow and NumCol when the component is created, so changing them
    /// later does not resize it.
    /// </summary>
    public int[,] map = new int[NumRow, NumCol];
	
	public int Score;

    public GameObject DialogWin;
    public GameObject DialogLose;
    public float ItemWidth;
    public float ItemHeight;
    // Khoảng cách giữa các item
    public float Distance;
    public GameObject Item;
    public static  int NumRow = 6;
    public static  int NumCol = 13;
    Vector3 _center;
    public GameObject _effect;
    public Sprite sprStart;
	int TagetScore;
	int sumOfMove = 3;

    /// <summary>
    /// Keyed by (row, col), with x as the row and y as the column, the same order used in map.
    /// </summary>
    public Dictionary<Vector2, GameObject> ls_Fullitems =
            new Dictionary<Vector2, GameObject>();
	/// <summary>
	/// Each chain segment is keyed by the cell it ends at, so dragging back off that cell can find
	/// and remove its segment.
	/// </summary>
	public Dictionary<Vector2, GameObject> lsLine =
            new Dictionary<Vector2, GameObject>();
	Vector3 _pos_start;
	Vector3 _pos_stop;
	public List<GameObject> _list = new List<GameObject>();
  	bool isCheckWin;


    // Use this for initialization
    void Start()
	{
		StartGame();
    }
	public void StartGame()
	{
		// gán giá trị mục tiêu
		TagetScore = 100;
		// Stored so textName can show the target on the end dialog.
		PlayerPrefs.SetInt("TagetScore",TagetScore);

		//Kich thước item
		ItemWidth = this.Item.renderer.bounds.size.x + Distance;
		// Half the distance between the first and last item centres, so the grid is centred on the
		// origin. For example, ItemWidth 0.5 and 13 columns give x = (6.5 - 0.5) / 2 = 3.
		_center = new Vector2((ItemWidth * NumCol - ItemWidth), ItemHeight * NumRow - ItemHeight + .1f) / 2;
		//Lấy sprit
		GetSpriteItem();//1
		//Tạo bảng matrixs
		CreateMatrix();//2
		//Gan diem bat dau
		PlayerPrefs.SetInt("sumOfMove",sumOfMove);
		// These keys are read by textName. isDialogUpLoad must start at 0 so the score labels stay
		// hidden until the game ends.
		PlayerPrefs.SetInt("Score",0);
		PlayerPrefs.SetInt("isDialogUpLoad",0);
		PlayerPrefs.SetInt("isWin",0);
		sprStart=Resources.Load<Sprite>("gameplay/star1");
	}
	// kiểm tra thắng thua
	public void CheckWin()
	{
		// nếu số lượt di chuyển = 0 và ng chơi chưa thắng , chưa thua
		if(sumOfMove<=0&&!isCheckWin)
		{
			// set dk này ,đẻ ko chạy vào nữa
			isCheckWin=true;
			//nếu điểm của ng chơi thấp hơn điểm mục tiêu
			if(this.Score<TagetScore)
			{
				print("Thua");
				PlayerPrefs.SetInt("isDialogExit",1);
				// The lose dialog slides 6.3 units right. The win dialog below slides 6.3 units
				// left.
				Vector3 _pos=DialogLose.transform.position+new Vector3(6.3f,0);
				// gán bằng 1 để chạy qua scr textName
				PlayerPrefs.SetInt("isDialogUpLoad",1);
				iTween.MoveTo(DialogLose,_pos,1);
			}else
			{
				PlayerPrefs.SetInt("isWin",1);
				PlayerPrefs.SetInt("isDialogExit",1);
				Vector3 _pos=DialogWin.transform.position-new Vector3(6.3f,0);
				PlayerPrefs.SetInt("isDialogUpLoad",1);
				iTween.MoveTo(DialogWin,_pos,1);
				
				print("Thắng");
			}
		}
	}
	// tạo line nối các item
	public void CreateLine(Vector2 v1,Vector2 v2)
	{
		// lấy vị trí 2 itemm
		_pos_start=ls_Fullitems[v1].transform.position;
		_pos_stop=ls_Fullitems[v2].transform.position;
		// tính khoảng cách từ itemm1 -> item2
		float _distance=Vector2.Distance(_pos_start,_pos_stop);
		// tạo object của line
		GameObject _go=Instantiate(_go_line) as GameObject;
		_go.name="line";
		//set kich thuoc
		_go.transform.localScale=new Vector3(1,_distance*100/6);
		// xét hướng
		_go.transform.localRotation=Quaternion.Euler(new Vector3(0,0,GetAngle(_pos_start,_pos_stop)+90));
		//set vị trí cho line
		_go.transform.localPosition=(_pos_start+_pos_stop)/2;
		lsLine.Add(v2,_go);
		
		
	}
	/// <summary>
	/// Draws a short-lived effect across a whole row, then clears that row. v1.x is the row index.
	/// </summary>
	public void CreateLineBoom(Vector2 v1,Vector2 v2)
	{
		// lấy vị trí 2 itemm
		_pos_start=ls_Fullitems[v1].transform.position;
		_pos_stop=ls_Fullitems[v2].transform.position;
		// tính khoảng cách từ itemm1 -> item2
		float _distance=Vector2.Distance(_pos_start,_pos_stop);
		// tạo object của line
		GameObject _go=Instantiate(lineBoom) as GameObject;
		_go.name="lineBoom";
		//set kich thuoc
		_go.transform.localScale=new Vector3(1,1);
		// xét hướng
		_go.transform.localRotation=Quaternion.Euler(new Vector3(0,0,GetAngle(_pos_start,_pos_stop)));
		//set vị trí cho line
		_go.transform.localPosition=(_pos_start+_pos_stop)/2;
		// cho 1s hủy
		Destroy(_go,1);
		actionClickBoom(v1.x,v1.y);
	}
	// đổi góc ;
	public static float GetAngle(Vector3 v1,Vector3 v2)
	{
		if(v1==v2)
			return 0;
		return (Mathf.Atan((v1.y-v2.y)/(v1.x-v2.x))+ (((v1.x-v2.x)<0) ? Mathf.PI: 0))*180 / Mathf.PI;
	}
	#region Methods


    // Hàm lấy hình ảnh của item
    void GetSpriteItem()
    {
        // Loads nv1..nv10 into indices 0..9, so the sprite index equals the map value.
        for (int i = 1; i <= 10; i++)
        {
			// spritr bt
            Sprites.Add(Resources.Load<Sprite>("Items/nv" + i));
        }
		// Sprite check khi click
        for (int i = 1; i <= 10; i++)
        {
			SpritesChange.Add(Resources.Load<Sprite>("Items/nva" + i));
        }
        
    }


    // Tạo bảng Matrix
    private void CreateMatrix()
    {
		// clean cái dic luc trc 
		ls_Fullitems.Clear();
       
        for (int i = 0; i < NumRow; i++)
        {
            for (int j = 0; j < NumCol; j++)
            {
				// tạo item
                GameObject obj = Instantiate(Item, this.transform.position, Quaternion.identity) as GameObject;
				// Column j sets x and row i sets y, so row 0 is the bottom row.
				obj.transform.position = new Vector3(j * ItemWidth, i * ItemHeight, 0) - _center;
				
				// gán giá trị 6x13 vậy là ts="row" tg="col"
				obj.GetComponent<Item>().Row = i;
                obj.GetComponent<Item>().Col = j;
				// random spritr
                int RdForItems = Random.Range(0, 5);
				// gán sprite bt random cho obj
                obj.GetComponent<SpriteRenderer>().sprite = Sprites[RdForItems];
               	// set kích thước cho obj
                obj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				// gán giá trị cho map
                map[i, j] = RdForItems;
				// tạo dictionry với Vector2 la R lu kiếu
                ls_Fullitems.Add(new Vector2(i, j), obj);
            }
        }
		
    }
    #endregion
	public void RemoveList()
	{
		if(_list.Count>0)
		{
			_list.Clear();	
		}
	}
	/// <summary>
	/// Restores the normal sprite for the item's current map value, undoing the highlight.
	/// </summary>
	public void setItemValueDefault(GameObject item)
	{
		
		int Row=item.GetComponent<Item>().Row;
		int Col=item.GetComponent<Item>().Col;
		int RdForItems=map[Row,Col];
		item.GetComponent<SpriteRenderer>().sprite=Sprites[RdForItems];
	}
    /// <summary>
    /// The first item is added with no adjacency check. Each later item must be one of the 8
    /// neighbours of the last chain item. Touching the second-to-last item again removes the last
    /// one, so the chain can be backtracked.
    /// </summary>
    public void actionAddItem(GameObject _item,
	int Row,int Col)
    {
		// lấy biến lần lượt "ts,tg"
        int _value = PlayerPrefs.GetInt("isValueClick");
        

		
		// kiếm tra list có phần tử chưa
		if(!_list.Contains(_item))
		{
			
            int Count = _list.Count;
			// nếu list đã có 1 phần tử 
			if(Count>0)
			{
				
				//array list phần tử cuối
				GameObject _itemTmp=_list[Count-1];
				// gán tgt,etg của pt cuối
				int _TsTmp=_itemTmp.GetComponent<Item>().Row;
				int _TgTmp=_itemTmp.GetComponent<Item>().Col;
				//gán ts tg (ko có ts tg dok tạo nx)
				Row=_item.GetComponent<Item>().Row;
				Col=_item.GetComponent<Item>().Col;
				// Check vị trí item 
				if((Row==_TsTmp+1 || Row==_TsTmp-1 ||Row==_TsTmp)&&
					(Col==_TgTmp ||Col==_TgTmp+1 ||Col==_TgTmp-1))
				{
					// nếu giá trị item trc click nó = 5||0;4||9 ....
					if(_value<5)
					{
						// gán giá trị map
						int _ValueMap=map[Row,Col];
						_item.GetComponent<SpriteRenderer>().sprite=SpritesChange[_ValueMap];
					}
					
					_list.Add(_item);
					CreateLine(new Vector2(_TsTmp,_TgTmp),new Vector2(Row,Col));
					
					// The pulse loops until iTween.Stop is called on the item.
					iTween.ScaleFrom(_item, iTween.Hash("scale", new Vector3(1,1,0), 
                                        "time", .5f, "looptype", iTween.LoopType.pingPong));
				}
			}else
			{
				if(_value<5)
				{
					// gán giá trị map
					int _valueMap=map[Row,Col];
					_item.GetComponent<SpriteRenderer>().sprite=SpritesChange[_valueMap];
				}
				iTween.ScaleFrom(_item, iTween.Hash("scale", new Vector3(1,1,0), 
                                        "time", .5f, "looptype", iTween.LoopType.pingPong));
				_list.Add(_item);
				
			}
		}else
		{
			//gán số luong phần tử
			int _count=_list.Count;
			// nếu lớn hơn phần tử đầu //
			if(_list.Count>1)
			{
				GameObject _item0=_list[_count-1];
				GameObject _item1=_list[_count-2];
				
				// Any other already-chained item is ignored.
				if(_item==_item1)
				{
					setItemValueDefault(_item0);
					_item0.GetComponent<Transform>().localScale=new Vector3(0.8f,0.8f,1f);
					iTween.Stop(_item0);
					_list.Remove(_item0);
						int _TsTmp=_item0.GetComponent<Item>().Row;
					int _TgTmp=_item0.GetComponent<Item>().Col;
					GameObject _goTmp=lsLine[new Vector2(_TsTmp,_TgTmp)];
					Destroy(_goTmp);
					
					Vector2 _tmp=new Vector2(_TsTmp,_TgTmp);
					lsLine.Remove(_tmp);
				}
			}
		}

    }
	/// <summary>
	/// A tile matches the chain kind k or its paired kind k+5. For example, 2 matches 7 and 7
	/// matches 2.
	/// </summary>
	public void List_Item(GameObject _item)
	{
			// lấy biến lần lượt "ts,tg"
        int _value = PlayerPrefs.GetInt("isValueClick");
        int Row = _item.GetComponent<Item>().Row;
        int Col = _item.GetComponent<Item>().Col;
		if(map[Row,Col]==_value)
		 {
            actionAddItem(_item,Row,Col);
         } 
		else
		{int TmpValue=map[Row,Col];
            if(TmpValue==0 && _value==5)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==5 && _value==0)
			{
				actionAddItem(_item,Row,Col);
			}
			 if(TmpValue==1 && _value==6)
			{
				actionAddItem(_item,Row,Col);
			}
			 if(TmpValue==6 && _value==1)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==2 && _value==7)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==7 && _value==2)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==3 && _value==8)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==8 && _value==3)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==4 && _value==9)
			{
				actionAddItem(_item,Row,Col);
			}
			if(TmpValue==9 && _value==4)
			{
				actionAddItem(_item,Row,Col);
			}
        }
	}

	/// <summary>
	/// Every cell in the row scores 15, even if it was already emptied, so one row always adds 13 ×
	/// 15 = 195. This does not use up a move.
	/// </summary>
	public void actionClickBoom(float RowIndex,float ColIndex)
	{
		  for(int i=0;i<NumCol;i++)
			{
				
				GameObject _item=ls_Fullitems[new Vector2(RowIndex,i)];
				int Row=_item.GetComponent<Item>().Row;
            	int Col=_item.GetComponent<Item>().Col;
				// set scale
				_item.GetComponent<Transform>().localScale=new Vector3(0.8f,0.8f,1f);
				// xóa sprite
				_item.GetComponent<SpriteRenderer>().sprite=null;
				// thêm hi. +15score
				Instantiate(_go_plus_score,_item.transform.position,Quaternion.identity);
				_go_plus_score.GetComponent<TextMesh>().text="+15";
				// gán lại giá trị trong map
				map[Row,Col]=-1;
				Score+=15;
				PlayerPrefs.SetInt("Score",Score);
				
				
				
			}
			// gán lại giá trị bt
			PlayerPrefs.SetInt("sumOfMove",sumOfMove);
			StartCoroutine(WaitMethod());
	}
	public void ActionClick()
	{
		// Chains shorter than 3 are cancelled with no score and no move used.
		if(_list.Count>=3)
		{
			
			foreach(GameObject _item in _list)
			{
				
				int Row=_item.GetComponent<Item>().Row;
				int Col=_item.GetComponent<Item>().Col;
				// set scale
				_item.GetComponent<Transform>().localScale=new Vector3(0.8f,0.8f,1f);
				// xóa sprite
				_item.GetComponent<SpriteRenderer>().sprite=null;
				// tạo hiệu ứng
				GameObject _em=Instantiate(effectClick,_item.transform.position,Quaternion.identity) as GameObject;
				_em.name="effectClickOne";
				_em.GetComponent<Animator>().enabled=true;
				// them chu +15diem
				Instantiate(_go_plus_score,_item.transform.position,Quaternion.identity);
				_go_plus_score.GetComponent<TextMesh>().text="+15";
				
				iTween.Stop(_item);
				// gán lại giá trị trong map
				int value=map[Row,Col];
				// The kind must be read before the cell is set to -1 below. Chain items in a row
				// already cleared by a special read -1 and trigger nothing.
				if(value>4)
				{
					CreateLineBoom(new Vector2(Row,0),new Vector2(Row,NumCol-1));
				}
				map[Row,Col]=-1;
				Score+=15;
				PlayerPrefs.SetInt("Score",Score);
			}
			// gán move - 1 nếu = 0 bật dlg win lose
			sumOfMove-=1;
			// gán lại giá trị bt
			PlayerPrefs.SetInt("sumOfMove",sumOfMove);
			StartCoroutine(WaitMethod());
		}else
		{
			// nếu nhỏ hơn 3  -> reset ve bt
			foreach(GameObject _item in _list)
			{
				setItemValueDefault(_item);
				_item.GetComponent<Transform>().localScale=new Vector3(0.8f,0.8f,1f);
				iTween.Stop(_item);
				
			}
		}
		// sau khi click reset line
		foreach(GameObject go in lsLine.Values)
		{
			Destroy(go);
		}
		lsLine.Clear();
	}
	
	
	
	/// <summary>
	/// Waits 1.5 s so the clear effects can play, drops tiles down, then refills. Refilling must
	/// come after the drop so the new tiles fill the top cells.
	/// </summary>
	IEnumerator WaitMethod() {
         yield return new WaitForSeconds(1.5f);
 
         SortArrayDow();
		
		yield return new WaitForSeconds(0.5f);
		
		getItemCreateNew();
		
	}
	// kiểm tra enpty xuất hiện item mới
	public void getItemCreateNew()
	{
		
		int _dem=0;
		for(int Row=0;Row<NumRow;Row++)
		{
			for(int Col=0;Col<NumCol;Col++)
			{
				// nếu ô nào enpty 
				if(map[Row,Col]==-1)
				{
					_dem++;
					if(_dem==6)
					{
						// tạo ra item mới
						GameObject obj=ls_Fullitems[new Vector2(Row,Col)];
						int RdForItems=UnityEngine.Random.Range(5,10);
						// gán sprite bt random cho obj
		                obj.GetComponent<SpriteRenderer>().sprite = Sprites[RdForItems];
		               	// set kích thước cho obj
		                obj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
						// gán giá trị cho map
		                map[Row,Col] = RdForItems;
			
						// tạo hiệu ứng rơi xuống
						iTween.MoveFrom(obj,obj.transform.position+new Vector3(0,1),0.3f);
						
					}else
					{
						// tạo ra item mới
						GameObject obj=ls_Fullitems[new Vector2(Row,Col)];
						int RdForItems=UnityEngine.Random.Range(0,5);
						// gán sprite bt random cho obj
		                obj.GetComponent<SpriteRenderer>().sprite = Sprites[RdForItems];
		               	// set kích thước cho obj
		                obj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
						// gán giá trị cho map
		                map[Row,Col] = RdForItems;
			
						// tạo hiệu ứng rơi xuống
						iTween.MoveFrom(obj,obj.transform.position+new Vector3(0,1),0.3f);
					}
				}
			}
		}
	}
	//========array=====
	public  void SortArrayDow()
	{
		for(int Col=0;Col<NumCol;Col++)
		{
			for(int Row=0;Row<NumRow;Row++)
			{
				if(map[Row,Col]==-1)
				{
					for(int i=Row+1;i<NumRow;i++)
					{
						if(map[i,Col]!=-1)
						{
							Swap2(new Vec2(Row,Col),new Vec2(i,Col));
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Swaps map values and sprites together so the board display matches map. The GameObjects
	/// themselves stay in place.
	/// </summary>
	public void Swap2(Vec2 v0,Vec2 v1)
	{
		int temp=map[v0.R,v0.C];
		int temp2=map[v1.R,v1.C];
		map[v0.R,v0.C]=temp2;
		map[v1.R,v1.C]=temp;
		Sprite _Sp;
		GameObject _obj0=ls_Fullitems[new Vector2(v0.R,v0.C)];
		GameObject _obj1=ls_Fullitems[new Vector2(v1.R,v1.C)];
		 _Sp=_obj0.GetComponent<SpriteRenderer>().sprite;
		_obj0.GetComponent<SpriteRenderer>().sprite=_obj1.GetComponent<SpriteRenderer>().sprite;
		_obj1.GetComponent<SpriteRenderer>().sprite=_Sp;
	}
    #region Unity Overrides

	
	 void Update()
	{
		numMove.GetComponent<TextMesh>().text=sumOfMove.ToString();
		sumScore.GetComponent<TextMesh>().text=Score.ToString()+"/"+TagetScore.ToString();
		// The comparisons are strict. With a target of 100, stars come at scores above 100, 300
		// and 400, which in steps of 15 means 105, 315 and 405.
		if(this.Score>TagetScore&&!isstart1)
		{
			print("isstart1");
			isstart1=true;
			GameObject _em=Instantiate(effectStart4,start1.transform.position,Quaternion.identity) as GameObject;
			_em.name="effectStart";
			_em.GetComponent<Animator>().enabled=true;
			
			// thay doi chúc mung tại đây
			
			start1.GetComponent<SpriteRenderer>().sprite=sprStart;
			
			Destroy(_em,1.5f);
		}
		if(this.Score>TagetScore+200&&!isstart2)
		{
			print("isstart2");
			isstart2=true;
			GameObject _em=Instantiate(effectStart4,start2.transform.position,Quaternion.identity) as GameObject;
			_em.name="effectStart";
			_em.GetComponent<Animator>().enabled=true;
			
			// thay doi chúc mung tại đây
			
			start2.GetComponent<SpriteRenderer>().sprite=sprStart;
			
			Destroy(_em,1.5f);
		}
		if(this.Score>TagetScore+300&&!isstart3)
		{
			print("isstart3");
			isstart3=true;
			GameObject _em=Instantiate(effectStart4,start3.transform.position,Quaternion.identity) as GameObject;
			_em.name="effectStart";
			_em.GetComponent<Animator>().enabled=true;
			// thay doi chúc mung
			
			start3.GetComponent<SpriteRenderer>().sprite=sprStart;
			
			Destroy(_em,1.5f);
		}
		
		//kiemtra lúc nào win lose thôi
		CheckWin();
		
	}
    #endregion
}
