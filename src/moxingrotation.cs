/*
 * Keeps a static instance with helpers for the tile board. torotation turns another body's
 * velocity and relative position into a signed ratio. DestoryBothBox replaces boxes with explosion
 * prefabs. BOXHaveYesOrNo reports whether GameClass.Game_Class_GameMainTitle has no counted boxes
 * left.
 */
using UnityEngine;

public class moxingrotation : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it is null until one of these has started, and each later one overwrites
	/// it.
	/// </summary>
	public static moxingrotation instance;
	private float MoxingRotation_TimeG;
	private int MoxingRotation_drectionR;
	private float MoxingRotation_ko = 1;

	void Start () {
		instance = this;
	}
	
	
	void Update () {

	}

	public void torotation(Transform drection){
		

		// ko becomes |vx/vy|, and the sign depends on the velocity quadrant and on which side of
		// this object drection lies. For example, with this object to the right and a velocity of
		// (2,-4), ko is 0.5 and the sign is -1, giving -0.5. If either velocity component is zero,
		// no branch matches and the result is 0.
		float ko=0;
		MoxingRotation_drectionR = 1;
		Vector2 v2 = drection.GetComponent<Rigidbody2D> ().velocity;
		if (transform.position.x - drection.position.x > 0) {
			if (v2.x > 0 && v2.y > 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = 1;
			} else if (v2.x > 0 && v2.y < 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = -1;
			} else if (v2.x < 0 && v2.y > 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = 1;
			} else if (v2.x < 0 && v2.y < 0) {
				MoxingRotation_drectionR = -1;
				ko = Mathf.Abs (v2.x / v2.y);
			}
		} else {
			if (v2.x > 0 && v2.y > 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = -1;
			} else if (v2.x > 0 && v2.y < 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = 1;
			} else if (v2.x < 0 && v2.y > 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = -1;
			} else if (v2.x < 0 && v2.y < 0) {
				ko = Mathf.Abs (v2.x / v2.y);
				MoxingRotation_drectionR = 1;
			}
		}
		// Taking z of Vector3.forward times the factors simply gives drectionR * ko.
		MoxingRotation_ko = (Vector3.forward * MoxingRotation_drectionR * ko).z;
	}

	void DetectRange(){//爆破范围
	}
	/// <summary>
	/// 消除带框以及砖块.
	/// </summary>
	void DestoryBothBox(){
		
		foreach (GameObject BoxBoth in GameObject.FindGameObjectsWithTag("BoxCollective")) {

			// The explosion is loaded from Resources and placed one unit lower in z than the box.
			// The box is moved under it and then destroyed.
			GameObject baozhaBoth=	(GameObject)Instantiate (Resources.Load<GameObject>("yushe/baozha"), BoxBoth.transform.position+new Vector3(0,0,-1), Quaternion.identity);
			BoxBoth.transform.SetParent (baozhaBoth.transform);
			Destroy (BoxBoth.gameObject);
		}

		foreach (GameObject BoxBoth in GameObject.FindGameObjectsWithTag("Box")) {
			// Only Box-tagged tiles with a BoxType other than 0 are exploded.
			if(BoxBoth.GetComponent<PeasTitle>().Peas_Title_BoxType !=0){
			GameObject baozhaBoth=(GameObject)	Instantiate (Resources.Load<GameObject>("yushe/baozha"), BoxBoth.transform.position+new Vector3(0,0,-1), Quaternion.identity);
				BoxBoth.transform.SetParent (baozhaBoth.transform);
				Destroy (BoxBoth.gameObject);
			}
		}


	}

	void waittimetoGameFail(){
		GameLevel.mount = 0;
		Application.LoadLevel ("GameFail");
	}
	void StopAnimation(){
		gameObject.GetComponent<Animator> ().enabled = false;
	}

	public bool BOXHaveYesOrNo(){ // 检察是不是通过
		int i = 0;
		GameObject bloke;
		GameObject[,] tiles = GameClass.Game_Class_GameMainTitle;
		int rows = tiles.GetLength (0);
		int columns = tiles.GetLength (1);
		for (int row = 0; row < rows; row++)
		{
			for (int col = 0; col < columns; col++)
			{
				bloke = tiles[row, col];
				// Counts tiles with a BoxType above 0, excluding 21. For example, a grid of types
				// 0, 21 and 0 returns true, while any tile of type 3 makes it return false. Every
				// cell must be non-null and carry a PeasTitle.
				if (bloke.GetComponent<PeasTitle>().Peas_Title_BoxType >0 && bloke.GetComponent<PeasTitle> ().Peas_Title_BoxType!=21) {
					i++;
				}

			}
		}
		if(i>0){
			return false;
		}
		return true;
	}

}
