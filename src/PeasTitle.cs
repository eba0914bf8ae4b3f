/*
 * Represents one cell of a staggered grid of game pieces. Each frame it moves itself when its
 * heng/shu coordinates change, and an empty cell on the LiuBian layer previews the type of any
 * ReadyBox piece beneath it. Pieces form a chain through MoveGameObject: FindSelfPathMount counts
 * the links and splits a shared move time among them. StartfindPath then tweens one piece toward
 * the next, and on arrival DestorySelf starts the next link, adds to the CurentScore preference
 * and destroys the piece. Sprites and colours come from the GameMainPlay1 in the scene, indexed by
 * Peas_Title_BoxType.
 */
using UnityEngine;
using DG.Tweening;

public class PeasTitle : MonoBehaviour
{
    /// <summary>
    /// 横位置
    /// </summary>
    public int heng;
    /// <summary>
    /// 竖位置
    /// </summary>
    public int shu;
    private int Peas_Title_Heng;
    private int Peas_Title_Shu;

    /// <summary>
    /// 物体属性值
    /// </summary>
    public int Peas_Title_BoxType;
    /// <summary>
    /// 是否为可旋转物体
    /// </summary>
    public bool Peas_Title_RotationDer = false;

    /// <summary>
    /// 底色的Sprite
    /// </summary>
    public SpriteRenderer DiPicTure;
    /// <summary>
    /// 物体的Sprite
    /// </summary>
    public SpriteRenderer SelfSZSprite;
    /// <summary>
    /// 露出的黑色物体Sprite
    /// </summary>
    public SpriteRenderer HidePicyure;

    public GameObject TouWeiAnimation;
    public SpriteRenderer TouWeiDi;
    public GameObject CueiZiAnimation;

    public GameObject CloseAnimation;

    public GameObject HeChengNumberSprite;

    /// <summary>
    /// 每块移动的时间
    /// </summary>
    public float MoveTimePea = 0;

    /// <summary>
    /// While Suo is set, Update skips both the empty-cell preview and the LiuBian sorting changes.
    /// </summary>
    public bool Suo,
                Search;

    public bool StartPoint = false;
    /// <summary>
    /// 闯进巢穴后的点
    /// </summary>
    public Vector3 DerPostion;

    public GameObject MoveGameObject;

    /// <summary>
    /// 判断是否是走通的路
    /// </summary>
    public bool PathEnd;
    /// <summary>
    /// 无限模式类型
    /// </summary>
    int CType = -1;

    void Start()
    {

    }

    /// <summary>
    /// 等待物体旋转自身
    /// </summary>
    public void WaitTimeToRotation()
    {
        Invoke("RotationSelfZSprite", 0.1f);
    }

    /// <summary>
    /// 物体旋转自身
    /// </summary>
    public void RotationSelfZSprite()
    {
        SelfSZSprite.transform.DORotate(Vector3.zero, 0.3f);
    }

    void Update()
    {
        if (HeChengNumberSprite != null)
        {
            // Resets the number sprite's world rotation every frame so it stays upright while the
            // piece itself is rotated.
            HeChengNumberSprite.transform.rotation = Quaternion.Euler(Vector3.zero);
        }

        UpdateSelfPostion();

        if (Peas_Title_BoxType == -1 && !Suo)
        {
            if (gameObject.layer == LayerMask.NameToLayer("LiuBian"))
            {
                // Casts along -Z from this cell against the ReadyBox layer only. The hit piece's
                // type picks the preview sprite, with type 6 mapped to BothSprite[7].
                RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector3.forward, 100f, 1 << LayerMask.NameToLayer("ReadyBox"));
                if (hit.transform != null)
                {
                    if (hit.transform.GetComponent<PeasTitle>().Peas_Title_BoxType == 6)
                    {
                        HidePicyure.sprite = FindObjectOfType<GameMainPlay1>().BothSprite[7];
                    }
                    else
                    {
                        HidePicyure.sprite = FindObjectOfType<GameMainPlay1>().BothSprite[hit.transform.GetComponent<PeasTitle>().Peas_Title_BoxType];
                    }
                }
                else
                {
                    HidePicyure.sprite = null;
                }
            }
        }
        else
        {
            if (HidePicyure != null)
                HidePicyure.sprite = null;
        }
        // LiuBian pieces hide their background and use sorting orders 0 to 2 with the number
        // sprite on top. This runs every frame and needs HeChengNumberSprite to be set.
        if (gameObject.layer == LayerMask.NameToLayer("LiuBian") && !Suo)
        {
            DiPicTure.enabled = false;
            GetComponent<SpriteRenderer>().sortingOrder = 0;
            SelfSZSprite.sortingOrder = 1;
            HeChengNumberSprite.GetComponent<SpriteRenderer>().sortingOrder = 2;
            HidePicyure.sortingOrder = 0;
        }
    }

    /// <summary>
    /// 播放物体自己的升级动画
    /// </summary>
    public void PlaySelfShengJiAnimator()
    {
        // Only types 0 to 7 play an animation. The state name is the next type as text, e.g. type
        // 2 plays state "3", at half speed.
        if (Peas_Title_BoxType < 8)
        {
            SelfSZSprite.sprite = null;
            HeChengNumberSprite.GetComponent<Animator>().Play((Peas_Title_BoxType + 1) + "");
            HeChengNumberSprite.GetComponent<Animator>().speed = 0.5f;
        }
    }

    /// <summary>
    /// 更新物体自己的Sprite Type-0:显示数字动画；Type-1：显示正常；Type-2：隐藏自身
    /// </summary>
    public void UpdateSelfSprite(int Type = 0)
    {
        // For types 0 to 6 the body sprite is set and Type 0 also shows the number sprite. Type 2
        // then clears both sprites, and type -1 clears both regardless of Type.
        if (Peas_Title_BoxType != -1)
        {
            if (Peas_Title_BoxType > 6)
            {
                SelfSZSprite.enabled = false;
                GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = FindObjectOfType<GameMainPlay1>().BothSprite[Peas_Title_BoxType];
                GetComponent<SpriteRenderer>().color = Color.white;
                if (Type == 0)
                    SelfSZSprite.sprite = FindObjectOfType<GameMainPlay1>().BothSpriteMount[Peas_Title_BoxType];
                else
                    SelfSZSprite.sprite = null;
            }
            if (Type == 2)
            {
                GetComponent<SpriteRenderer>().sprite = null;
                SelfSZSprite.sprite = null;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = null;
            SelfSZSprite.sprite = null;
        }
    }

    /// <summary>
    /// 更新物体自己的Sprite Bol-false:隐藏自身Sprite bol-true:显示自身Sprite
    /// </summary>
    public void UpdateSelfSpriteTS(int Index, bool Bol = true)
    {
        // Index is only compared with -1; any other value sets the background renderer's enabled
        // state to Bol.
        if (Index != -1)
        {
            DiPicTure.enabled = Bol;
        }
    }

    /// <summary>
    /// 更新物体位置
    /// </summary>
    void UpdateSelfPostion()
    {
        if (heng != Peas_Title_Heng || shu != Peas_Title_Shu)
        {
            Peas_Title_Heng = heng;
            Peas_Title_Shu = shu;
            // Odd rows are shifted right by 0.67 units to stagger the grid, and rows count
            // downward from 20. For example, shu 3, heng 2 gives x = 2 * X_lenght + 0.67 and y =
            // 17 * Y_lenght.
            if (shu % 2 == 0)
            {
                transform.localPosition = new Vector3(heng * GameClass.Game_Class_X_lenght, (20 - shu) * GameClass.Game_Class_Y_lenght, 0);
                if (!Peas_Title_RotationDer)
                    transform.rotation = Quaternion.Euler(Vector3.zero);
                SelfSZSprite.transform.rotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                transform.localPosition = new Vector3(heng * GameClass.Game_Class_X_lenght + 0.67f, (20 - shu) * GameClass.Game_Class_Y_lenght, 0);
                if (!Peas_Title_RotationDer)
                    transform.rotation = Quaternion.Euler(Vector3.zero);
                SelfSZSprite.transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
    }

    /// <summary>
    /// Uses the same placement as UpdateSelfPostion, but applies it unconditionally and leaves the
    /// stored coordinates and the number sprite's rotation untouched.
    /// </summary>
    public void UpdateSelfPostionDong()
    {
        if (shu % 2 == 0)
        {
            transform.localPosition = new Vector3(heng * GameClass.Game_Class_X_lenght, (20 - shu) * GameClass.Game_Class_Y_lenght, 0);
            if (!Peas_Title_RotationDer)
                transform.rotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            transform.localPosition = new Vector3(heng * GameClass.Game_Class_X_lenght + 0.67f, (20 - shu) * GameClass.Game_Class_Y_lenght, 0);
            if (!Peas_Title_RotationDer)
                transform.rotation = Quaternion.Euler(Vector3.zero);
        }
    }


    /// <summary>
    /// 开始寻路
    /// </summary>
    public void StartfindPath()
    {
        // With a next link, this piece hides its body, leaves the LiuBian layer and points its
        // trail at the target. It tweens there over MoveTimePea minus 0.02 seconds and calls
        // DestorySelf on completion. It also asks GameMainPlay1 for a new piece at its old cell.
        if (MoveGameObject != null)
        {
            SoundManager.PlaySnd(13);
            TouWeiAnimation.SetActive(true);
            TouWeiAnimation.GetComponentInChildren<SpriteRenderer>().color = FindObjectOfType<GameMainPlay1>().BothColor[Peas_Title_BoxType];
            TouWeiAnimation.GetComponentInChildren<Animator>().Play("MoveingNew");
            TouWeiAnimation.GetComponentInChildren<Animator>().speed = 1.8f;

            // 更新他人 自身消失
            GetComponent<SpriteRenderer>().sprite = null;
            TouWeiAnimation.GetComponentInChildren<Animator>().transform.localPosition = Vector3.zero;
            TouWeiDi.color = FindObjectOfType<GameMainPlay1>().BothColor[Peas_Title_BoxType];
            gameObject.layer = LayerMask.NameToLayer("Default");
            GetComponent<SpriteRenderer>().sortingOrder = -2;
            TouWeiAnimation.GetComponentInChildren<SpriteRenderer>().sortingOrder = 1;
            SelfSZSprite.sortingOrder = -1;
            HidePicyure.sortingOrder = -2;
            AimedAtTarget(TouWeiAnimation.transform, MoveGameObject.transform.position);
            transform.DOLocalMove(MoveGameObject.transform.localPosition, MoveTimePea - 0.02f, false).OnComplete(DestorySelf).SetEase(Ease.InOutQuint);

            FindObjectOfType<GameMainPlay1>().PeasBuiltOneNew(heng, shu);
        }
        else
        {
            // 增加得分值
            if (!PlayerPrefs.HasKey("CurentScore"))
            {
                // At the end of a chain the piece's own type is added to CurentScore, without the
                // +1 that DestorySelf adds; a missing key counts as 0.
                PlayerPrefs.SetInt("CurentScore", Peas_Title_BoxType);
            }
            else
            {
                PlayerPrefs.SetInt("CurentScore", PlayerPrefs.GetInt("CurentScore") + Peas_Title_BoxType);
            }
        }
    }

    /// <summary>
    /// 寻路里程碑
    /// </summary>
    /// <returns></returns>
    public int FindSelfPathMount()
    {
        // Returns the number of links after this piece, e.g. three following pieces give 3. With
        // no MoveGameObject, i stays 0 and is then used as the divisor below.
        int i = 0;
        SelfSZSprite.sprite = null;
        HeChengNumberSprite.SetActive(false);
        GameObject obj = MoveGameObject;
        for (; obj != null; obj = obj.GetComponent<PeasTitle>().MoveGameObject)
        {
            i++;
            // Every link except the last shows a waiting trail in this piece's colour, aimed at
            // its successor, and hides its number.
            if (obj.GetComponent<PeasTitle>().MoveGameObject != null)
            {
                PeasTitle Title = obj.GetComponent<PeasTitle>();
                Title.TouWeiAnimation.SetActive(true);
                Title.TouWeiAnimation.GetComponentInChildren<Animator>().Play("MoveWait");
                Title.TouWeiAnimation.GetComponentInChildren<SpriteRenderer>().color = FindObjectOfType<GameMainPlay1>().BothColor[Peas_Title_BoxType];
                Title.TouWeiAnimation.GetComponentInChildren<Animator>().transform.localPosition = Vector3.zero;
                AimedAtTarget(Title.TouWeiAnimation.transform, Title.MoveGameObject.transform.position);
                TouWeiAnimation.GetComponentInChildren<SpriteRenderer>().sortingOrder = 100;

                // 自动消失小军队
                obj.GetComponent<PeasTitle>().SelfSZSprite.sprite = null;
                obj.GetComponent<PeasTitle>().HeChengNumberSprite.SetActive(false);
            }
        }
        obj = MoveGameObject;
        // The total move time is split equally, e.g. 0.6 over 3 links gives 0.2 each. The last
        // link is skipped and keeps its own value, since StartfindPath does not move a piece
        // without a successor.
        MoveTimePea = GameClass.Game_Class_PeasMoveTime / i;
        for (; obj != null; obj = obj.GetComponent<PeasTitle>().MoveGameObject)
        {
            if (obj.GetComponent<PeasTitle>().MoveGameObject != null)
            {
                obj.GetComponent<PeasTitle>().MoveTimePea = GameClass.Game_Class_PeasMoveTime / i;
            }
        }
        return i;
    }


    /// <summary>
    /// 摧毁自己
    /// </summary>
    public void DestorySelf()
    {
        // 更新下一物体Type动态
        MoveGameObject.GetComponent<PeasTitle>().StartfindPath();
        // The next link has already been started. When it is the chain's last piece, a
        // TouWeiGameObject is spawned here at the trail's angle plus 90 degrees, tinted this
        // piece's colour, and destroyed after 0.2 seconds.
        if (MoveGameObject.GetComponent<PeasTitle>().MoveGameObject == null)
        {
            GameObject Obj = Instantiate(Resources.Load("TouWeiGameObject"), transform.position, Quaternion.Euler(new Vector3(0, 0, TouWeiAnimation.transform.rotation.eulerAngles.z + 90f))) as GameObject;
            Obj.GetComponentInChildren<SpriteRenderer>().color = FindObjectOfType<GameMainPlay1>().BothColor[Peas_Title_BoxType];
            Obj.GetComponentInChildren<Animator>().Play("MoveingEnd");
            Destroy(Obj, 0.2f);
        }

        // 增加得分值
        if (!PlayerPrefs.HasKey("CurentScore"))
        {
            // Each piece that moves scores its type plus 1, e.g. type 2 adds 3.
            PlayerPrefs.SetInt("CurentScore", Peas_Title_BoxType + 1);
        }
        else
        {
            PlayerPrefs.SetInt("CurentScore", PlayerPrefs.GetInt("CurentScore") + Peas_Title_BoxType + 1);
        }
        Destroy(gameObject);
    }


    public void DoColorToMing(SpriteRenderer OneRenderer)
    {
        // Fades this piece's renderer alpha to 0 over 0.2 seconds while keeping its RGB.
        GetComponent<SpriteRenderer>().DOColor(new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0), 0.2f);
    }


    /// <summary>
    /// 调整自己朝向
    /// </summary>
    /// <param name="SelfPostion"></param>
    /// <param name="TagertPostion"></param>
    void AimedAtTarget(Transform SelfPostion, Vector3 TagertPostion)
    {
        // Turns the transform about Z to face the target, subtracting 90 degrees from the angle
        // that GetAngle measures from up.
        Vector3 t = (TagertPostion - SelfPostion.position).normalized;
        float angle = GetAngle(Vector3.up, t);
        SelfPostion.localRotation = Quaternion.Euler(new Vector3(0, 0, angle - 90));
    }


    /// <summary>
    /// 始起点角度
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
    float GetAngle(Vector3 v1, Vector3 v2)
    {
        // Gets the angle from the dot product, using only x and y for the lengths. The angle is
        // negated when v2 lies right of v1, and negatives wrap into 0 to 360. For example, v2
        // pointing right gives 90, which becomes -90 and then 270.
        float f = Vector3.Dot(v1, v2);
        float f2 = Mathf.Sqrt(v1.x * v1.x + v1.y * v1.y);
        float f3 = Mathf.Sqrt(v2.x * v2.x + v2.y * v2.y);
        float angle = Mathf.Acos(f / f2 * f3) * Mathf.Rad2Deg;//一个肯定是单位向量  
        if (v2.x > v1.x)
            angle *= -1;
        if (angle < 0)
            angle = 360 + angle;
        return angle;
    }
}
