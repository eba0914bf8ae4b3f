/*
 * Runs the board of a 5-by-5 merge game whose rows are offset like a hex grid, keeping one
 * PeasTitle cell object per slot in GameClass.Game_Class_GameMainTitle[row, column]. Start either
 * builds a fresh board from the GameLevel layout or rebuilds the saved one from PlayerPrefs. When
 * one or two pieces are placed, WillMouseButtonDown starts a coroutine that flood-fills same-type
 * neighbours, pulls a group of three or more into the placed piece, raises its type and repeats
 * while new groups form; type 7 instead clears the piece and its six neighbours. InitDate then
 * ends the turn: it resets the per-cell search flags, offers the next piece or pair, saves the
 * board and opens game over once no empty unlocked slot is left. The GameClass statics (findMount,
 * StopTwoXiaoChu, LinkTimeMount, KBaiMount) and the PeasTitle flags Search, PathEnd, StartPoint
 * and MoveGameObject are shared between these methods, so each search must start with them
 * cleared.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameMainPlay1 : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start rather than Awake, so it refers to this board only after Start has run.
	/// </summary>
	public static GameMainPlay1 instance;
	/// <summary>
	/// Only element 0 is instantiated here, for every slot: normal, locked and refilled cells
	/// alike.
	/// </summary>
	public GameObject[] GameBox;
	private float scaleValue = 0.4f;
	/// <summary>
	/// 0是白玉茭，1是灰玉茭，2是绿玉茭，3是蓝玉茭，4是紫玉茭，5是红玉茭，6是黄玉茭，7是多色玉茭
	/// </summary>
	public Sprite[] BothSprite;

	public Sprite[] BothTeShuSprite;
	public Sprite[] BothSpriteMount;
	/// <summary>
	/// Indexed by piece type; HeChengDiferentPeas also reads the entry at type minus 1 as the start
	/// colour of its tween.
	/// </summary>
	public Color[] BothColor;
	public ArrayList SixBox = new ArrayList ();
	public ArrayList SixBoxBoth = new ArrayList ();

	/// <summary>
	/// The piece or pair placed this turn; the coroutines read it, StartXieTongTwo may overwrite
	/// one slot, and InitDate sets both slots to null.
	/// </summary>
	public GameObject[] TwoPeas = new GameObject[2];
	bool Yeszise;
	/// <summary>
	/// Scratch reference to the cell currently being built; it is reused by every builder method.
	/// </summary>
	GameObject Boxattribute;
	/// <summary>
	/// Processing order for the two pieces; the array itself is handed to StartXieTongTwo, which
	/// reads it as One.
	/// </summary>
	int[] TwoPeasOrder = new int[2];
	/// <summary>
	/// Used only by Start; the rest of the class finds the same component type with
	/// FindObjectOfType.
	/// </summary>
	public MousnPostionChoicePeople MousePostion;

	void Awake ()
	{
	}

	void Start ()
	{
		GameObject  KuoSanEffect = Instantiate (Resources.Load ("KuoSan"), new Vector3 (100, 100), Quaternion.identity) as GameObject;
		KuoSanEffect.GetComponent<Animator> ().Play ("KuoSan");
		Destroy (KuoSanEffect, 1.01f);

		instance = this;
		// A missing "3HelpMoShi" key marks the first launch, which turns on help mode and then
		// stores the key so later launches skip this.
		if (!PlayerPrefs.HasKey("3HelpMoShi")) {
			GameClass.Game_Class_HelpMoShi = true;
			PlayerPrefs.SetInt("3HelpMoShi",1);
		}
		// Help mode, a missing "BaoCunJiLu" key and a stored 0 all lead to the same fresh game; a
		// stored 1 means a saved board can be restored. Each fresh branch asks for a pair, builds
		// the board, saves it at once, zeroes the scores and sets "BaoCunJiLu" to 1.
		if (GameClass.Game_Class_HelpMoShi) {
			// Help mode alone raises the GameUI canvas to sorting order 4.
			FindObjectOfType<GameUI> ().GetComponent<Canvas> ().sortingOrder = 4;
			MousePostion.BuiltOne (2);
			initGameFixedBox ();
			SaveCurrentDate ();
			PlayerPrefs.SetInt ("CurentScore", 0);
			PlayerPrefs.SetInt ("MaxPeaMount", 0);
			GameClass.Game_Class_GameScore = 0;
			GameClass.Game_Class_GameTopScore = 0;
			PlayerPrefs.SetInt ("BaoCunJiLu", 1);
		} else {
			if (!PlayerPrefs.HasKey ("BaoCunJiLu")) {
				PlayerPrefs.SetInt ("BaoCunJiLu", 1);
				MousePostion.BuiltOne (2);
				initGameFixedBox ();
				SaveCurrentDate ();
				PlayerPrefs.SetInt ("CurentScore", 0);
				PlayerPrefs.SetInt ("MaxPeaMount", 0);
				GameClass.Game_Class_GameScore = 0;
				GameClass.Game_Class_GameTopScore = 0;
			} else {
				if (PlayerPrefs.GetInt ("BaoCunJiLu") == 0) {
					MousePostion.BuiltOne (2);
					initGameFixedBox ();
					SaveCurrentDate ();
					PlayerPrefs.SetInt ("CurentScore", 0);
					PlayerPrefs.SetInt ("MaxPeaMount", 0);
					GameClass.Game_Class_GameScore = 0;
					GameClass.Game_Class_GameTopScore = 0;
					PlayerPrefs.SetInt ("BaoCunJiLu", 1);
				} else {
					// Restore path: the waiting pieces and the board both come back from
					// PlayerPrefs, and the scores are left as stored.
					MousePostion.ReadSelfMoveKuai ();
					ReadCurrentDate ();
				}
			}
		}


	}

	void Update ()
	{
	
	}

	/// <summary>
	/// Builds every slot, row i (shu) by column j (heng). A nonzero layout value gives a hidden
	/// locked cell (Suo), which searches and spawns never use; zero gives an ordinary empty cell.
	/// </summary>
	void initGameFixedBox ()
	{  
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				{  
					if (GameLevel.GameMainTitleLevelBoth [i, j] != 0) {
						if (GameLevel.GameMainTitleLevelBoth [i, j] >= 1) {
							Boxattribute = Instantiate (GameBox [0]) as GameObject;
							Boxattribute.GetComponent<SpriteRenderer> ().enabled = false;
							Boxattribute.GetComponent<PeasTitle> ().Suo = true;

						}

					} else {
						//同一个盒子
						Boxattribute = Instantiate (GameBox [0]) as GameObject;
					}
					Boxattribute.GetComponent<PeasTitle> ().heng = j;
					Boxattribute.GetComponent<PeasTitle> ().shu = i;
					// Type -1 means empty; every other method tests for it this way.
					Boxattribute. GetComponent<PeasTitle> ().Peas_Title_BoxType = -1;
					Boxattribute.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
					Boxattribute.transform.SetParent (this.transform);
					Boxattribute.transform.localPosition = Vector3.zero;
					// Update places a cell only when heng or shu differ from its cached copy, which
					// starts at 0, so row 0, column 0 is placed here.
					Boxattribute.GetComponent<PeasTitle> ().UpdateSelfPostionDong ();
					// The grid is indexed [shu, heng], the reverse of the argument order used by
					// PeasBuiltOneNew.
					GameClass.Game_Class_GameMainTitle [i, j] = Boxattribute;
				}
			}
		}
	}

	/// <summary>
	/// Recursive depth-first flood fill that finds every cell of the start piece's type reachable
	/// from StartingBox. Each found cell is marked Search, and its MoveGameObject is set to the
	/// cell it was reached from, so the links form a tree rooted at TopGameObject. The caller
	/// zeroes Game_Class_findMount before the first call, and SearchYes adds one per cell found.
	/// </summary>
	public void RemoveBoxBegain (Transform StartingBox, GameObject TopGameObject)
	{
		PeasTitle Tt = StartingBox.GetComponent<PeasTitle> ();
		//获取该点的横纵坐标
		int shu = Tt.shu;
		int heng = Tt.heng;
		// Search stops a cell from being visited twice. PathEnd starts true and is cleared by
		// SearchYes once this cell gains a child, so only the leaves of the tree keep it.
		Tt.Search = true;
		Tt.PathEnd = true;
		// Neighbours are tried in this order: left, right, straight above, straight below,
		// diagonal above, diagonal below.
		if (heng - 1 >= 0) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng - 1].GetComponent<PeasTitle> ();  
			// Below the top level, a cell adjacent to TopGameObject is skipped. That leaves it
			// unsearched until the top call reaches it, so every same-type neighbour of the start
			// piece links straight to the start piece and not through another group member.
			if (StartingBox.gameObject != TopGameObject) {
				if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			} else {
				if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
				    && !target.Search) {
					SearchYes (target.transform, StartingBox.gameObject);
					RemoveBoxBegain (target.transform, TopGameObject);
				}
			}
		}
		if (heng + 1 <= 4) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng + 1].GetComponent<PeasTitle> ();  
			if (StartingBox.gameObject != TopGameObject) {
				if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			} else {
				if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
				    && !target.Search) {
					SearchYes (target.transform, StartingBox.gameObject);
					RemoveBoxBegain (target.transform, TopGameObject);
				}
			}
		}
		// The straight up and down neighbours share a column in both row parities, so the two
		// branches of this parity test do the same thing.
		if (shu - 1 >= 0) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (StartingBox.gameObject != TopGameObject) {
					if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				} else {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (StartingBox.gameObject != TopGameObject) {
					if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				} else {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			}
		}
		if (shu + 1 <= 4) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (StartingBox.gameObject != TopGameObject) {
					if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				} else {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (StartingBox.gameObject != TopGameObject) {
					if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				} else {
					if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
					    && !target.Search) {
						SearchYes (target.transform, StartingBox.gameObject);
						RemoveBoxBegain (target.transform, TopGameObject);
					}
				}
			}
		}
		// Diagonals depend on row parity: even rows lean left and odd rows lean right. For
		// example, (row 2, col 2) has diagonals (1,1) and (3,1), while (row 1, col 2) has (0,3)
		// and (2,3).
		if (shu - 1 >= 0) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();
				if (heng - 1 >= 0) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng - 1].GetComponent<PeasTitle> ();  
					if (StartingBox.gameObject != TopGameObject) {
						if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
							if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
							    && !target.Search) {
								SearchYes (target.transform, StartingBox.gameObject);
								RemoveBoxBegain (target.transform, TopGameObject);
							}
						}
					} else {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				} 
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (heng + 1 <= 4) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng + 1].GetComponent<PeasTitle> ();  
					if (StartingBox.gameObject != TopGameObject) {
						if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
							if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
							    && !target.Search) {
								SearchYes (target.transform, StartingBox.gameObject);
								RemoveBoxBegain (target.transform, TopGameObject);
							}
						}
					} else {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				}
			}
		}
		if (shu + 1 <= 4) {
			if (shu % 2 == 0) {
				if (heng - 1 >= 0) {
					PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng - 1].GetComponent<PeasTitle> ();  
					if (StartingBox.gameObject != TopGameObject) {
						if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
							if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
							    && !target.Search) {
								SearchYes (target.transform, StartingBox.gameObject);
								RemoveBoxBegain (target.transform, TopGameObject);
							}
						}
					} else {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				}
			} else {
				if (heng + 1 <= 4) {
					PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng + 1].GetComponent<PeasTitle> ();  
					if (StartingBox.gameObject != TopGameObject) {
						if (!JugeAroundHasGaobject (target.gameObject, TopGameObject)) {
							if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
							    && !target.Search) {
								SearchYes (target.transform, StartingBox.gameObject);
								RemoveBoxBegain (target.transform, TopGameObject);
							}
						}
					} else {
						if (target.Peas_Title_BoxType == Tt.Peas_Title_BoxType
						    && !target.Search) {
							SearchYes (target.transform, StartingBox.gameObject);
							RemoveBoxBegain (target.transform, TopGameObject);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reports whether the last flood fill found a group large enough to merge, and if so marks it.
	/// The start piece's overlay sprite is hidden even when the answer is false.
	/// </summary>
	public bool DesToryPeasIsSearchMount (Transform One, Transform Two = null)
	{
		One.GetComponent<PeasTitle> ().SelfSZSprite.GetComponent<SpriteRenderer> ().enabled = false;

		// findMount counts the cells found besides the start piece, so two same-type neighbours
		// (findMount 2, a group of three) are enough to merge. Each group cell gets the sprite at
		// index 7 tinted with its own type's colour.
		if (GameClass.Game_Class_findMount >= 2) {
			One.GetComponent<SpriteRenderer> ().sprite = BothSprite [7];
			One.GetComponent<SpriteRenderer> ().color = BothColor [One.GetComponent<PeasTitle> ().Peas_Title_BoxType];


			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					if (!GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo
					    && !GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().StartPoint
					    && GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Search) {
						// When the second placed piece belongs to the first piece's group,
						// StopTwoXiaoChu is set; StartXieTongTwo reads it to hand the start role
						// to that piece.
						if (Two != null && GameClass.Game_Class_GameMainTitle [i, j] == Two.gameObject) {
							GameClass.Game_Class_StopTwoXiaoChu = true;

							Two.GetComponent<PeasTitle>().SelfSZSprite.GetComponent<SpriteRenderer> ().enabled = false;
							Two.GetComponent<SpriteRenderer> ().sprite = BothSprite [7];
							Two.GetComponent<SpriteRenderer> ().color = BothColor [Two.GetComponent<PeasTitle> ().Peas_Title_BoxType];

		
							continue;
						} else {
							GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle>().SelfSZSprite.GetComponent<SpriteRenderer>().enabled = false;
							GameClass.Game_Class_GameMainTitle [i, j].GetComponent<SpriteRenderer> ().sprite = BothSprite [7];
							GameClass.Game_Class_GameMainTitle [i, j].GetComponent<SpriteRenderer> ().color = BothColor [GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType];
						}
					}
				}
			}
		}

		// The result rests on findMount alone, so calling this again without a new search gives
		// the same answer.
		if (GameClass.Game_Class_findMount >= 2) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Puts a new empty cell in the slot. The arguments are column then row, but the grid index is
	/// [Shu, Heng].
	/// </summary>
	public void PeasBuiltOneNew (int Heng, int Shu)
	{
		Boxattribute = Instantiate (GameBox [0]) as GameObject;
		Boxattribute.GetComponent<PeasTitle> ().heng = Heng;
		Boxattribute.GetComponent<PeasTitle> ().shu = Shu;
		Boxattribute.GetComponent<PeasTitle> ().Peas_Title_BoxType = -1;
		Boxattribute.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
		Boxattribute.transform.SetParent (this.transform);
		Boxattribute.GetComponent<PeasTitle> ().UpdateSelfPostionDong ();
		GameClass.Game_Class_GameMainTitle [Shu, Heng] = Boxattribute;
	}

	/// <summary>
	/// Starts the move animation for each linked group cell: each leaf gets StartfindPath, and
	/// FindSelfPathMount gives its path length. It does nothing unless the last search found at
	/// least two cells.
	/// </summary>
	public void	TomoveTodelete (Transform One)
	{
		int[] ArrayMount = new int[10];
		int ArrayMountIndex = 0;
		if (GameClass.Game_Class_findMount >= 2) {
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					// Only leaves (PathEnd) are started here; the start piece and locked cells are
					// excluded.
					if (!GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo
					              && !GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().StartPoint
					              && GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Search
					              && GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().PathEnd) {
						ArrayMount [ArrayMountIndex] = GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().FindSelfPathMount ();
						ArrayMountIndex++;
						GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().StartfindPath ();
					}
				}
			}
		}

		// After the maximum is computed, Game_Class_LinkTimeMount is left at 1, so the coroutines
		// wait one Game_Class_PeasMoveTime for the move.
		GameClass.Game_Class_LinkTimeMount = 0;
		for (int i = 0; i < 9; i++) {
			if (ArrayMount [i] > GameClass.Game_Class_LinkTimeMount) {
				GameClass.Game_Class_LinkTimeMount = ArrayMount [i];
			}
		}
		GameClass.Game_Class_LinkTimeMount = 1;
	}

	/// <summary>
	/// Clears the search links and flags between cascade steps and shows the overlay again on
	/// unlocked cells. StartPoint, the types and the merged sprites stay as they are.
	/// </summary>
	public void InitBothShuXing ()
	{
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo != true) {
					GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().SelfSZSprite.GetComponent<SpriteRenderer> ().enabled = true;
				}
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Search = false;
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().PathEnd = false;
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().MoveGameObject = null;
			} 
		} 
	}

	/// <summary>
	/// Full end-of-turn reset: it also clears StartPoint and gives each non-empty cell back its
	/// BothSprite entry in white, undoing the index-7 tint applied by DesToryPeasIsSearchMount.
	/// </summary>
	public void InitBothShuXingTwo ()
	{
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo != true) {
					GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().SelfSZSprite.GetComponent<SpriteRenderer> ().enabled = true;
				}
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().StartPoint = false;
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Search = false;
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().PathEnd = false;
				GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().MoveGameObject = null;
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType != -1) {
					GameClass.Game_Class_GameMainTitle [i, j].GetComponent<SpriteRenderer> ().sprite = BothSprite [GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType];
					GameClass.Game_Class_GameMainTitle [i, j].GetComponent<SpriteRenderer> ().color =Color.white;
				}
				
			} 
		} 
	}

	/// <summary>
	/// Records one flood-fill hit and links the found cell to the cell it was reached from.
	/// </summary>
	void SearchYes (Transform find, GameObject TagertGameObject)
	{
		GameClass.Game_Class_findMount++;
		PeasTitle PT = find.GetComponent<PeasTitle> ();
		PT.MoveGameObject = TagertGameObject;
		// The parent now has a child, so it is no longer a leaf for TomoveTodelete.
		PT.MoveGameObject.GetComponent<PeasTitle> ().PathEnd = false;
		PT.Search = true;
	}

	#region 玉茭选择类型与移动处理

	/// <summary>
	/// A BoxMOunt of 1 on the chooser means a single piece. For a pair, the lower type is processed
	/// first.
	/// </summary>
	public void WillMouseButtonDown ()
	{
		if (FindObjectOfType<MousnPostionChoicePeople> ().BoxMOunt == 1) {
			StartCoroutine ("StartXieTong");  
		} else {
			//判断第一颗和第二颗玉茭那个先进行消除判断
			if (TwoPeas [0].GetComponent<PeasTitle> ().Peas_Title_BoxType < TwoPeas [1].GetComponent<PeasTitle> ().Peas_Title_BoxType) {
				TwoPeasOrder [0] = 0;
				TwoPeasOrder [1] = 1;
				StartCoroutine ("StartXieTongTwo", TwoPeasOrder);
			} else {
				// With equal types the second piece (index 1) goes first.
				TwoPeasOrder [0] = 1;
				TwoPeasOrder [1] = 0;
				StartCoroutine ("StartXieTongTwo", TwoPeasOrder);
			}  
		}
	}

	/// <summary>
	/// One-piece turn. Each loop pass merges one found group into TwoPeas[0], raises its type by
	/// one and searches again, so a merge can cascade into the next level. For example, a type-2
	/// piece beside two type-2 pieces becomes type 3, and if two type-3 pieces now touch it the
	/// loop runs again.
	/// </summary>
	private IEnumerator StartXieTong ()
	{
		int LinkJiMount = 0;
		bool TurnEnded = false;
		TwoPeas [0].GetComponent<PeasTitle> ().StartPoint = true;
		TwoPeas [0].GetComponent<PeasTitle> ().Search = true;

		// SearchYes accumulates into this counter, so it is zeroed before every search.
		GameClass.Game_Class_findMount = 0;
		RemoveBoxBegain (TwoPeas [0].transform, TwoPeas [0]);
		while (DesToryPeasIsSearchMount (TwoPeas [0].transform)) {   
			TwoPeas [0].GetComponent<PeasTitle> ().Peas_Title_BoxType++;

			// Each time a piece reaches type 6, the persistent "GetDMount" counter rises by one,
			// starting at 1 when the key is missing.
			if (TwoPeas [0].GetComponent<PeasTitle> ().Peas_Title_BoxType == 6) {
				if (!PlayerPrefs.HasKey ("GetDMount")) {
					PlayerPrefs.SetInt ("GetDMount", 1);
				} else {
					PlayerPrefs.SetInt ("GetDMount", PlayerPrefs.GetInt ("GetDMount") + 1);
				}
			}

			GetCurrentMaxDate (TwoPeas [0].GetComponent<PeasTitle> ().Peas_Title_BoxType);
			LinkJiMount++;
			// At type 7 the group still animates in, then the piece and its six neighbours are
			// cleared and the turn ends.
			if (TwoPeas [0].GetComponent<PeasTitle> ().Peas_Title_BoxType >= 7) {   
				TomoveTodelete (TwoPeas [0].transform);
				yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime + 0.05f);
				TwoPeas [0].transform.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
				//播放消除狂三特效
				GameObject KuoSanEffect = Instantiate (Resources.Load ("KuoSan"), TwoPeas [0].transform.position, Quaternion.identity) as GameObject;
				KuoSanEffect.GetComponent<Animator> ().Play ("KuoSan");
				Destroy (KuoSanEffect, 1.2f);
				//消除玉米周围的
				QingChuSevenSurround (TwoPeas [0].transform);
				//把所有位置为搜索的改成0状态
				InitBothShuXing ();
				// InitDate runs on this path and again after the loop only when TurnEnded is false,
				// so it runs exactly once per turn.
				InitDate ();
				TurnEnded = true;
				break;
			}
			// Normal merge sequence: the group moves in, the merge effect plays, the sprite is
			// updated, and the upgrade animation plays, each step separated by a wait.
			TomoveTodelete (TwoPeas [0].transform);
			yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime);
			HeChengDiferentPeas (TwoPeas [0]);
			yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
			TwoPeas [0].GetComponent<PeasTitle> ().UpdateSelfSprite (1);
			// LinkJiMount counts merges this turn, so the combo call starts at the second merge in
			// a cascade.
			if (LinkJiMount >= 2) {
				FindObjectOfType<GameUI> ().ComboOne ();
			} 
			yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
			TwoPeas [0].GetComponent<PeasTitle> ().PlaySelfShengJiAnimator ();
			//把所有位置为搜索的改成0状态
			InitBothShuXing ();
			// Searches again from the upgraded piece, now one type higher, to decide whether the
			// loop continues.
			GameClass.Game_Class_findMount = 0;
			RemoveBoxBegain (TwoPeas [0].transform, TwoPeas [0]);
		}
		if (!TurnEnded) {
			InitDate ();
		}
	}

	/// <summary>
	/// Plays the merge effect on the upgraded piece: a spawned effect sprite tweens from the
	/// previous type's colour to the new one. The sound played is chosen by the new type. The
	/// effect object is destroyed after 0.5 s.
	/// </summary>
	void HeChengDiferentPeas (GameObject WillHe)
	{
		GameObject HeChengEffect = Instantiate (Resources.Load ("HeCheng2"), WillHe.transform.position, Quaternion.identity) as GameObject;
		var HeChengRenderer = HeChengEffect.transform.GetComponent<SpriteRenderer> ();
		Sequence MyHcSeq = DOTween.Sequence ();
		// Reads BothColor at type minus 1, so this must follow the type increment.
		MyHcSeq.Append (HeChengRenderer.DOColor (BothColor [WillHe.GetComponent<PeasTitle> ().Peas_Title_BoxType - 1], 0.12f));
		MyHcSeq.AppendInterval (0.1f);
		MyHcSeq.Append (HeChengRenderer.DOColor (BothColor [WillHe.GetComponent<PeasTitle> ().Peas_Title_BoxType], 0.12f));
		SoundManager.PlaySnd (WillHe.GetComponent<PeasTitle> ().Peas_Title_BoxType);
		WillHe.GetComponent<Animator> ().Play ("HeCheng");
		WillHe.GetComponent<PeasTitle> ().SelfSZSprite.GetComponent<SpriteRenderer> ().enabled = true;
		Destroy (HeChengEffect, 0.5f);
	}

	/// <summary>
	/// Two-piece turn, run in the order chosen by WillMouseButtonDown. The first piece cascades
	/// first. If the second piece was part of its group, the second piece takes over as the merge
	/// target; if it was not, the second piece runs its own cascade afterwards.
	/// </summary>
	private IEnumerator StartXieTongTwo (int[] One)
	{
		bool TurnEnded = false;
		int LinkJiMount = 0;
		TwoPeas [One [0]].GetComponent<PeasTitle> ().StartPoint = true;
		TwoPeas [One [0]].GetComponent<PeasTitle> ().Search = true;
		GameClass.Game_Class_findMount = 0;
		RemoveBoxBegain (TwoPeas [One [0]].transform, TwoPeas [One [0]]);
		// The second piece is passed in so that DesToryPeasIsSearchMount can report, through
		// StopTwoXiaoChu, whether it joined the group.
		while (DesToryPeasIsSearchMount (TwoPeas [One [0]].transform, TwoPeas [One [1]].transform)) {   
			// Hand-over: the start flag moves to the second piece and the search is redone from
			// it. The first piece, being the same type, is now pulled into the second.
			if (GameClass.Game_Class_StopTwoXiaoChu) {
				TwoPeas [One [0]].GetComponent<PeasTitle> ().StartPoint = false;
				// After this line both slots of TwoPeas hold the second piece.
				TwoPeas [One [0]] = TwoPeas [One [1]];
				TwoPeas [One [0]].GetComponent<PeasTitle> ().StartPoint = true;
				if (GameClass.Game_Class_StopTwoXiaoChu) {
					InitBothShuXing ();
					GameClass.Game_Class_findMount = 0;
					RemoveBoxBegain (TwoPeas [One [0]].transform, TwoPeas [One [0]]);
				}
			}


			TwoPeas [One [0]].GetComponent<PeasTitle> ().Peas_Title_BoxType++;
			//check cur max
			GetCurrentMaxDate (TwoPeas [One [0]].GetComponent<PeasTitle> ().Peas_Title_BoxType);

			if (TwoPeas [One [0]].GetComponent<PeasTitle> ().Peas_Title_BoxType == 6) {
				if (!PlayerPrefs.HasKey ("GetDMount")) {
					PlayerPrefs.SetInt ("GetDMount", 1);
				} else {
					PlayerPrefs.SetInt ("GetDMount", PlayerPrefs.GetInt ("GetDMount") + 1);
				}
			}


			// This counter is shared by both pieces, so the second piece's merges continue the
			// first one's combo count.
			LinkJiMount++;
			// Level 7 clears here, with or without a hand-over; the other piece is its neighbour.
			if (TwoPeas [One [0]].GetComponent<PeasTitle> ().Peas_Title_BoxType >= 7) {   
				TomoveTodelete (TwoPeas [One [0]].transform);
				yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime + 0.05f);
				TwoPeas [One [0]].transform.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
				//播放消除狂三特效
				GameObject KuoSanEffect = Instantiate (Resources.Load ("KuoSan"), TwoPeas [One [0]].transform.position, Quaternion.identity) as GameObject;
				KuoSanEffect.GetComponent<Animator> ().Play ("KuoSan");
				Destroy (KuoSanEffect, 1.2f);
				//消除玉米周围的
				QingChuSevenSurround (TwoPeas [One [0]].transform);
				//把所有位置为搜索的改成0状态
				InitDate ();
				// InitDate's own InitBothShuXingTwo clears the flags here, so this path calls no
				// separate InitBothShuXing.
				TurnEnded = true;
				break;
			}
			TomoveTodelete (TwoPeas [One [0]].transform);
			yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime);
			HeChengDiferentPeas (TwoPeas [One [0]]);
			yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
			TwoPeas [One [0]].GetComponent<PeasTitle> ().UpdateSelfSprite (1);
			if (LinkJiMount >= 2) {
				FindObjectOfType<GameUI> ().ComboOne ();
			}
			yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
			TwoPeas [One [0]].GetComponent<PeasTitle> ().PlaySelfShengJiAnimator ();
			//把所有位置为搜索的改成0状态
			InitBothShuXing ();
			GameClass.Game_Class_findMount = 0;
			RemoveBoxBegain (TwoPeas [One [0]].transform, TwoPeas [One [0]]);
		}
		// Reached when the first cascade ended without a type-7 clear.
		if (!TurnEnded) {
			TwoPeas [One [0]].GetComponent<PeasTitle> ().StartPoint = false;
			// The second piece runs its own cascade only when it was not pulled into the first
			// piece's group; after a hand-over it has already merged.
			if (!GameClass.Game_Class_StopTwoXiaoChu) {
				//把所有位置为搜索的改成0状态
				InitBothShuXing ();
				TwoPeas [One [1]].GetComponent<PeasTitle> ().StartPoint = true;
				TwoPeas [One [1]].GetComponent<PeasTitle> ().Search = true;
				GameClass.Game_Class_findMount = 0;
				RemoveBoxBegain (TwoPeas [One [1]].transform, TwoPeas [One [1]]);
				while (DesToryPeasIsSearchMount (TwoPeas [One [1]].transform)) {   
					TwoPeas [One [1]].GetComponent<PeasTitle> ().Peas_Title_BoxType++;
					if (TwoPeas [One [1]].GetComponent<PeasTitle> ().Peas_Title_BoxType == 6) {
						if (!PlayerPrefs.HasKey ("GetDMount")) {
							PlayerPrefs.SetInt ("GetDMount", 1);
						} else {
							PlayerPrefs.SetInt ("GetDMount", PlayerPrefs.GetInt ("GetDMount") + 1);
						}
					}
					GetCurrentMaxDate (TwoPeas [One [1]].GetComponent<PeasTitle> ().Peas_Title_BoxType);
					LinkJiMount++;
					if (TwoPeas [One [1]].GetComponent<PeasTitle> ().Peas_Title_BoxType >= 7) {   
						TomoveTodelete (TwoPeas [One [1]].transform);
						yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime + 0.05f);
						TwoPeas [One [1]].transform.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
						TwoPeas [One [1]].GetComponent<PeasTitle> ().PlaySelfShengJiAnimator ();
						//播放消除狂三特效
						GameObject KuoSanEffect = Instantiate (Resources.Load ("KuoSan"), TwoPeas [One [1]].transform.position, Quaternion.identity) as GameObject;
						KuoSanEffect.GetComponent<Animator> ().Play ("KuoSan");
						Destroy (KuoSanEffect, 1.2f);
						//消除玉米周围的
						QingChuSevenSurround (TwoPeas [One [1]].transform);
						//把所有位置为搜索的改成0状态
						InitDate ();
						TurnEnded = true;
						break;
					}
					TomoveTodelete (TwoPeas [One [1]].transform);
					yield return new WaitForSeconds (GameClass.Game_Class_LinkTimeMount * GameClass.Game_Class_PeasMoveTime);
					HeChengDiferentPeas (TwoPeas [One [1]]);
					yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
					TwoPeas [One [1]].GetComponent<PeasTitle> ().UpdateSelfSprite (1);
					if (LinkJiMount >= 2) {
						FindObjectOfType<GameUI> ().ComboOne ();
					}
					yield return new WaitForSeconds (GameClass.Game_Class_HeChengTime);
					TwoPeas [One [1]].GetComponent<PeasTitle> ().PlaySelfShengJiAnimator ();
					//把所有位置为搜索的改成0状态
					InitBothShuXing ();
					GameClass.Game_Class_findMount = 0;
					RemoveBoxBegain (TwoPeas [One [1]].transform, TwoPeas [One [1]]);
				}
				if (!TurnEnded) {
					TwoPeas [One [1]].GetComponent<PeasTitle> ().StartPoint = false;
				}
			}
			// Runs once per turn, whichever path ended the cascades, because every type-7 path
			// calls InitDate itself and sets TurnEnded.
			if (!TurnEnded) {
				InitDate ();
			}
		}

	}

	/// <summary>
	/// Keeps the highest type reached in "MaxPeaMount"; the stored value only rises, apart from the
	/// reset to 0 when a new game starts.
	/// </summary>
	private void GetCurrentMaxDate (int _Mount)
	{
		if (!PlayerPrefs.HasKey ("MaxPeaMount")) {
			PlayerPrefs.SetInt ("MaxPeaMount", _Mount);
		} else {
			if (PlayerPrefs.GetInt ("MaxPeaMount") < _Mount) {
				PlayerPrefs.SetInt ("MaxPeaMount", _Mount);
			}
		}
	}

	/// <summary>
	/// Type-7 clear around StartingBox. Each of the six neighbours that holds a piece and is
	/// unlocked plays "XiaoShi", is destroyed after 0.5 s and is replaced in the grid right away by
	/// an empty cell. The centre cell is then replaced too.
	/// </summary>
	public void QingChuSevenSurround (Transform StartingBox)
	{
		PeasTitle Tt = StartingBox.GetComponent<PeasTitle> ();
		//获取该点的横纵坐标
		int shu = Tt.shu;
		int heng = Tt.heng;
		SoundManager.PlaySnd (11);
		//判断左边
		if (heng - 1 >= 0) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng - 1].GetComponent<PeasTitle> ();  
			// Empty and locked neighbours are left as they are.
			if (target.Peas_Title_BoxType != -1 && !target.Suo) {
				target.GetComponent<Animator> ().Play ("XiaoShi");
				// The grid slot is replaced before the old object is gone, so the old object only
				// plays its animation while later searches already see the new empty cell.
				Destroy (target.gameObject, 0.5f);
				PeasBuiltOneNew (target.heng, target.shu);
			}
		}
		//判断右边
		if (heng + 1 <= 4) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng + 1].GetComponent<PeasTitle> ();  
			if (target.Peas_Title_BoxType != -1 && !target.Suo) {
				target.GetComponent<Animator> ().Play ("XiaoShi");
				Destroy (target.gameObject, 0.5f);
				PeasBuiltOneNew (target.heng, target.shu);
			}
		}
		//判断上边
		if (shu - 1 >= 0) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType != -1 && !target.Suo) {
					target.GetComponent<Animator> ().Play ("XiaoShi");
					Destroy (target.gameObject, 0.5f);
					PeasBuiltOneNew (target.heng, target.shu);
				}
				if (heng - 1 >= 0) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng - 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType != -1 && !target.Suo) {
						target.GetComponent<Animator> ().Play ("XiaoShi");
						Destroy (target.gameObject, 0.5f);
						PeasBuiltOneNew (target.heng, target.shu);
					}

				}
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType != -1 && !target.Suo) {
					target.GetComponent<Animator> ().Play ("XiaoShi");
					Destroy (target.gameObject, 0.5f);
					PeasBuiltOneNew (target.heng, target.shu);
				}
				if (heng + 1 <= 4) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng + 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType != -1 && !target.Suo) {
						target.GetComponent<Animator> ().Play ("XiaoShi");
						Destroy (target.gameObject, 0.5f);
						PeasBuiltOneNew (target.heng, target.shu);
					}

				}
			}
		}
		//判断下边
		if (shu + 1 <= 4) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType != -1 && !target.Suo) {
					target.GetComponent<Animator> ().Play ("XiaoShi");
					Destroy (target.gameObject, 0.5f);
					PeasBuiltOneNew (target.heng, target.shu);
				}
				//判断下边
				if (heng - 1 >= 0) {
					target = GameClass.Game_Class_GameMainTitle [shu + 1, heng - 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType != -1 && !target.Suo) {
						target.GetComponent<Animator> ().Play ("XiaoShi");
						Destroy (target.gameObject, 0.5f);
						PeasBuiltOneNew (target.heng, target.shu);
					}

				}
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType != -1 && !target.Suo) {
					target.GetComponent<Animator> ().Play ("XiaoShi");
					Destroy (target.gameObject, 0.5f);
					PeasBuiltOneNew (target.heng, target.shu);
				}
				//判断下边
				if (heng + 1 <= 4) {
					target = GameClass.Game_Class_GameMainTitle [shu + 1, heng + 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType != -1 && !target.Suo) {
						target.GetComponent<Animator> ().Play ("XiaoShi");
						Destroy (target.gameObject, 0.5f);
						PeasBuiltOneNew (target.heng, target.shu);
					}

				}
			}
		}
		// Unity's Destroy takes effect after the current frame, so Tt.heng and Tt.shu can still be
		// read on the next line.
		Destroy (Tt.gameObject);
		PeasBuiltOneNew (Tt.heng, Tt.shu);
	}

	/// <summary>
	/// Returns true when JugeGa is one of Self's six neighbours, using the same parity rule as the
	/// search; it returns false when the two are the same object.
	/// </summary>
	bool JugeAroundHasGaobject (GameObject Self, GameObject JugeGa)
	{  
		PeasTitle Tt = Self.GetComponent<PeasTitle> ();
		//获取该点的横纵坐标
		int shu = Tt.shu;
		int heng = Tt.heng;
		if (Self != JugeGa) {
			if (heng - 1 >= 0 && GameClass.Game_Class_GameMainTitle [shu, heng - 1] == JugeGa) {
				return true;
			}
			if (heng + 1 <= 4 && GameClass.Game_Class_GameMainTitle [shu, heng + 1] == JugeGa) {
				return true;
			}
			if (shu - 1 >= 0) {
				if (shu % 2 == 0) {
					if (GameClass.Game_Class_GameMainTitle [shu - 1, heng] == JugeGa) {
						return true;
					}
					if (heng - 1 >= 0 && GameClass.Game_Class_GameMainTitle [shu - 1, heng - 1] == JugeGa) {
						return true;
					}
				} else {
					if (GameClass.Game_Class_GameMainTitle [shu - 1, heng] == JugeGa) {
						return true;
					}
					if (heng + 1 <= 4 && GameClass.Game_Class_GameMainTitle [shu - 1, heng + 1] == JugeGa) {
						return true;
					}
				}
			}
			if (shu + 1 <= 4) {
				if (shu % 2 == 0) {
					if (GameClass.Game_Class_GameMainTitle [shu + 1, heng] == JugeGa) {
						return true;
					}
					if (heng - 1 >= 0 && GameClass.Game_Class_GameMainTitle [shu + 1, heng - 1] == JugeGa) {
						return true;
					}
				} else {
					if (GameClass.Game_Class_GameMainTitle [shu + 1, heng] == JugeGa) {
						return true;
					}
					if (heng + 1 <= 4 && GameClass.Game_Class_GameMainTitle [shu + 1, heng + 1] == JugeGa) {
						return true;
					}
				}
			}
		}
		return false;
	}

	#endregion

	#region 每回合增加一个玉茭处理

	/// <summary>
	/// Ends a turn: it clears the pair and the StopTwoXiaoChu hand-over flag, fully resets the
	/// cells, chooses the next offer, saves the board and checks for game over.
	/// </summary>
	private void InitDate ()
	{
		GameClass.Game_Class_StartNext = true;
		GameClass.Game_Class_StopTwoXiaoChu = false;
		TwoPeas [0] = null;
		TwoPeas [1] = null;
		InitBothShuXingTwo ();
		PlayPeasTotal ();
		// Fills Game_Class_KBaiMount. It relies on the counter having been reset to 0 at the end
		// of the previous call.
		JugeKuaiarea ();

		if (GameClass.Game_Class_KBaiMount != 0) {
			// Random.Range with int bounds excludes the maximum, so rs is 1 to 10. Values 1 to 3
			// (30%) give a single piece and the rest give a pair.
			int rs = UnityEngine.Random.Range (1, 11); //获取1~10之间的随机数
			if (rs <= 3) {
				FindObjectOfType<MousnPostionChoicePeople> ().BuiltOne (1);
			} else {
				FindObjectOfType<MousnPostionChoicePeople> ().BuiltOne (2);
			}
		} else {
			// With no two adjacent empty slots a pair could not be placed, so a single piece is
			// offered.
			FindObjectOfType<MousnPostionChoicePeople> ().BuiltOne (1);
		}

		GameClass.Game_Class_KBaiMount = 0;

		SaveCurrentDate ();

		// Game over is checked after the save, so the full board is what gets stored.
		if (JugeGameWinOrFail ()) {
			FindObjectOfType<GameUI> ().GameOverUIOpen ();
		} 
	}

	private void PlayPeasTotal ()
	{
		int TotalPeas = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType != -1) {
					TotalPeas++;
				}
			} 
		}
	}

	
	/// <summary>
	/// Counts the empty unlocked cells that have at least one empty unlocked neighbour.
	/// </summary>
	public void JugeKuaiarea ()
	{
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType == -1
				    && !GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo) {
					JugeKuaiareaDiGuei (GameClass.Game_Class_GameMainTitle [i, j].transform);
				}
			} 
		}
	}

	/// <summary>
	/// Returns true when every unlocked slot holds a piece. For example, a board with one empty
	/// unlocked slot returns false.
	/// </summary>
	public bool JugeGameWinOrFail ()
	{
		int MySelfTotal = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType == -1
				    && !GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo) {
					MySelfTotal++;
				}
			} 
		}
		if (MySelfTotal == 0) {
			return true;
		} else {
			return false;
		}
	}

	

	/// <summary>
	/// Adds at most one to Game_Class_KBaiMount per cell, returning at the first empty unlocked
	/// neighbour found. Two empty slots next to each other therefore add 2 in total, one from each.
	/// </summary>
	public void JugeKuaiareaDiGuei (Transform StartingBox)
	{
		PeasTitle Tt = StartingBox.GetComponent<PeasTitle> ();
		//获取该点的横纵坐标
		int shu = Tt.shu;
		int heng = Tt.heng;
		//判断左边
		if (heng - 1 >= 0) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng - 1].GetComponent<PeasTitle> ();  
			if (target.Peas_Title_BoxType == -1 && !target.Suo) {
				GameClass.Game_Class_KBaiMount++;
				return;
			}
		}
		//判断右边
		if (heng + 1 <= 4) {
			PeasTitle target = GameClass.Game_Class_GameMainTitle [shu, heng + 1].GetComponent<PeasTitle> ();  
			if (target.Peas_Title_BoxType == -1 && !target.Suo) {
				GameClass.Game_Class_KBaiMount++;
				return;
			}
		}
		//判断上边
		if (shu - 1 >= 0) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType == -1 && !target.Suo) {
					GameClass.Game_Class_KBaiMount++;
					return;
				}
				if (heng - 1 >= 0) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng - 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType == -1 && !target.Suo) {
						GameClass.Game_Class_KBaiMount++;
						return;
					}

				}
			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu - 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType == -1 && !target.Suo) {
					GameClass.Game_Class_KBaiMount++;
					return;
				}
				if (heng + 1 <= 4) {
					target = GameClass.Game_Class_GameMainTitle [shu - 1, heng + 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType == -1 && !target.Suo) {
						GameClass.Game_Class_KBaiMount++;
						return;
					}

				}

			}
		}
		//判断下边
		if (shu + 1 <= 4) {
			if (shu % 2 == 0) {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType == -1 && !target.Suo) {
					GameClass.Game_Class_KBaiMount++;
					return;
				}
				//判断下边
				if (heng - 1 >= 0) {
					target = GameClass.Game_Class_GameMainTitle [shu + 1, heng - 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType == -1 && !target.Suo) {
						GameClass.Game_Class_KBaiMount++;
						return;
					}

				}

			} else {
				PeasTitle target = GameClass.Game_Class_GameMainTitle [shu + 1, heng].GetComponent<PeasTitle> ();  
				if (target.Peas_Title_BoxType == -1 && !target.Suo) {
					GameClass.Game_Class_KBaiMount++;
					return;
				}

				//判断下边
				if (heng + 1 <= 4) {
					target = GameClass.Game_Class_GameMainTitle [shu + 1, heng + 1].GetComponent<PeasTitle> ();  
					if (target.Peas_Title_BoxType == -1 && !target.Suo) {
						GameClass.Game_Class_KBaiMount++;
						return;
					}

				}

			}
		}
	}

	#endregion

	#region 读取保存进度

	/// <summary>
	/// Writes one PlayerPrefs key per slot, "DatePeas" followed by the row and column digits, for
	/// example "DatePeas23". Indices are single digits, so the 25 keys are distinct. Empty and
	/// locked slots are stored as -1.
	/// </summary>
	public void SaveCurrentDate ()
	{
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType != -1 
				    && !GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Suo) {
					PlayerPrefs.SetInt ("DatePeas" + i.ToString () + j.ToString (), GameClass.Game_Class_GameMainTitle [i, j].GetComponent<PeasTitle> ().Peas_Title_BoxType);
				} else {
					PlayerPrefs.SetInt ("DatePeas" + i.ToString () + j.ToString (), -1);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the board from the level layout plus the saved types. Layout 0 gives an ordinary
	/// cell with its saved type, and a layout of 1 or more gives a hidden locked cell.
	/// </summary>
	private void ReadCurrentDate ()
	{
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (GameLevel.GameMainTitleLevelBoth [i, j] == 0) {  
					Boxattribute = Instantiate (GameBox [0]) as GameObject;
					// PlayerPrefs.GetInt returns 0 for a missing key, so a slot that was never
					// saved loads as type 0; stored values below 0 load as empty.
					if (PlayerPrefs.GetInt ("DatePeas" + i.ToString () + j.ToString ()) > -1) {
						Boxattribute.GetComponent<PeasTitle> ().Peas_Title_BoxType = PlayerPrefs.GetInt ("DatePeas" + i.ToString () + j.ToString ());
					} else {
						Boxattribute.GetComponent<PeasTitle> ().Peas_Title_BoxType = -1;
					}
					Boxattribute.GetComponent<PeasTitle> ().heng = j;
					Boxattribute.GetComponent<PeasTitle> ().shu = i;
					Boxattribute.GetComponent<PeasTitle> ().UpdateSelfSprite (0);
					Boxattribute.transform.SetParent (this.transform);
					Boxattribute.GetComponent<PeasTitle> ().UpdateSelfPostionDong ();
					GameClass.Game_Class_GameMainTitle [i, j] = Boxattribute;
				} else if (GameLevel.GameMainTitleLevelBoth [i, j] >= 1) { 
					Boxattribute = Instantiate (GameBox [0]) as GameObject;
					Boxattribute.GetComponent<SpriteRenderer> ().enabled = false;
					Boxattribute.GetComponent<PeasTitle> ().Suo = true;
					Boxattribute.GetComponent<PeasTitle> ().heng = j;
					Boxattribute.GetComponent<PeasTitle> ().shu = i;
					Boxattribute.GetComponent<PeasTitle> ().Peas_Title_BoxType = -1;
					Boxattribute.transform.SetParent (this.transform);
					Boxattribute.GetComponent<PeasTitle> ().UpdateSelfPostionDong ();
					GameClass.Game_Class_GameMainTitle [i, j] = Boxattribute;
				}
			}
		}
	}

	#endregion

}
