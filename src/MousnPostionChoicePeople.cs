/*
 * Drives the piece that the player places. BuiltOne spawns a one- or two-tile piece under
 * "BuiltBoxGameObject", using the prefab named by its tile count, and follows a scripted sequence
 * while help mode is on. It saves the tile types to PlayerPrefs so that ReadSelfMoveKuai can
 * rebuild the piece. OnPointerDown arms a drag only when the press lands in the spawn box. OnDrag
 * flags movement once the pointer passes a 0.2 threshold, and Update then eases the piece toward
 * the pointer. OnPointerUp either rotates a two-tile piece by 60 degrees after a tap or raycasts
 * every tile onto the board to drop it, sending it back otherwise. Every handler except the final
 * reset in OnPointerUp does nothing while SpecialFun's choice or destroy mode is open.
 */
using DG.Tweening;
using UnityEngine;
using MISS.Game.Helper;
using UnityEngine.EventSystems;

public class MousnPostionChoicePeople : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IDragHandler, IDropHandler
{
    /// <summary>
    /// Set in Start, so it refers to the last instance whose Start ran.
    /// </summary>
    public static MousnPostionChoicePeople instance;
    public Camera MyCamera;
    //判断鼠标状态
    Vector2 mouseButtonStart;
    /// <summary>
    /// During a drag this holds the latest pointer world position, and Update follows it.
    /// </summary>
    private Vector2 StartDragPostion;
    private Vector2 EndDragPostion;
    /// <summary>
    /// Becomes true only once OnDrag sees movement beyond the threshold. OnPointerUp uses it to
    /// tell a tap from a drag.
    /// </summary>
    private bool StartToMove;
    //1. left_right 2. Up_Down
    private int left_right_Up_Down;
    //将要移动的方块
    public GameObject WillMoveGame;
    /// <summary>
    /// Tile count of the current piece. It picks the prefab name, and only a value of 2 allows
    /// rotation.
    /// </summary>
    public int BoxMOunt = 1;
    /// <summary>
    /// The angle at which the last rotation tween ends. It is reset to identity after each
    /// placement.
    /// </summary>
    public Quaternion WillRotation = Quaternion.Euler(Vector3.zero);
    bool ButtonDown = false;
    //方块中的各个格子
    private PeasTitle[] BOTH;
    /// <summary>
    /// While its ChoiceFunOpen or DestoryFunOpen is true, the pointer handlers skip their piece
    /// logic.
    /// </summary>
    public SpecialFunction SpecialFun;
    //旋转按钮
    public GameObject RotationGa;
    //是否可以拖动
    bool DownTip;
    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (StartToMove && DownTip)
        {

            // Each frame the piece moves 30% of the remaining distance toward a point 2.1 units
            // above the pointer, so it stays visible above the finger.
            WillMoveGame.transform.position = Vector3.Lerp(WillMoveGame.transform.position, StartDragPostion + (new Vector2(0, 2.1f)), 0.3f);
        }
    }
    #region 正常模式的左右拖动
    /// <summary>
    /// 新生成方块
    /// </summary>

    public void BuiltOne(int MountIndex)
    {
        // Once three help pieces have been built and the third has been placed (index 4), help
        // mode ends and its counters reset before this piece is chosen.
        if (GameClass.Game_Class_HelpIndex >= 3)
        {
            GameClass.Game_Class_HelpMoShi = false;
            GameClass.Game_Class_Tipmount = 0;
            GameClass.Game_Class_HelpIndex = 0;
        }
        // Help sequence: index 0 builds a one-tile piece, index 1 builds a two-tile piece and
        // shows the rotation tip, and index 2 builds another two-tile piece. Every tile type is
        // fixed rather than random.
        if (GameClass.Game_Class_HelpMoShi == true)
        {//如果是帮助模式
            if (GameClass.Game_Class_HelpIndex == 0)
            {//第一次
                WillMoveGame = Instantiate(Resources.Load("1")) as GameObject;
                WillMoveGame.transform.SetParent(GameObject.Find("BuiltBoxGameObject").transform);
                WillMoveGame.transform.localPosition = Vector3.zero;
                PeasTitle[] Tiles = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                Tiles[0].Peas_Title_BoxType = 0;
                Tiles[0].UpdateSelfSprite(0);
                BoxMOunt = 1;
            }
            else if (GameClass.Game_Class_HelpIndex == 1)
            {//第二次
                //显示第二次强调旋转的图片
                FindObjectOfType<GameUI>().TipPicTure.SetActive(true);
                FindObjectOfType<GameUI>().AnimatorHelpMove.gameObject.SetActive(false);
                WillMoveGame = Instantiate(Resources.Load("2")) as GameObject;
                WillMoveGame.transform.SetParent(GameObject.Find("BuiltBoxGameObject").transform);
                WillMoveGame.transform.localPosition = Vector3.zero;
                PeasTitle[] Tiles = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                Tiles[0].Peas_Title_BoxType = 0;
                Tiles[0].UpdateSelfSprite(0);
                Tiles[1].Peas_Title_BoxType = 1;
                Tiles[1].UpdateSelfSprite(0);
                BoxMOunt = 2;
            }
            else if (GameClass.Game_Class_HelpIndex == 2)
            {//第三次
                WillMoveGame = Instantiate(Resources.Load("2")) as GameObject;
                WillMoveGame.transform.SetParent(GameObject.Find("BuiltBoxGameObject").transform);
                WillMoveGame.transform.localPosition = Vector3.zero;
                PeasTitle[] Tiles = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                Tiles[0].Peas_Title_BoxType = 0;
                Tiles[0].UpdateSelfSprite(0);
                Tiles[1].Peas_Title_BoxType = 1;
                Tiles[1].UpdateSelfSprite(0);
                BoxMOunt = 2;
            }
            // The index counts pieces already built. While the second help piece is on screen it
            // reads 2, which is the value that OnPointerUp's help rotation checks.
            GameClass.Game_Class_HelpIndex++;
        }
        else
        {
            // Random.Range with int arguments excludes the maximum, so MountIndex 2 gives a tile
            // count of 1 or 2.
            BoxMOunt = Random.Range(1, MountIndex + 1);
            //随机数字颜色模块
            //随机生成一个方块
            if (BoxMOunt == 1)
            {
                // The rotate button is hidden for a one-tile piece because rotation needs two
                // tiles.
                RotationGa.SetActive(false);
            }
            else
            {
                RotationGa.SetActive(true);
            }

            WillMoveGame = Instantiate(Resources.Load(BoxMOunt.ToString())) as GameObject;
            WillMoveGame.transform.SetParent(GameObject.Find("BuiltBoxGameObject").transform);
            WillMoveGame.transform.localPosition = Vector3.zero;
            int[] TileTypes = new int[2];
            int TileIndex = 0;
            foreach (PeasTitle Tile in WillMoveGame.transform.GetComponentsInChildren<PeasTitle>())
            {
                if (TileIndex == 0)
                {

                    TileTypes[0] = GameClass.Game_Class_PointShunXinGueiZi();
                    Tile.Peas_Title_BoxType = TileTypes[0];
                    Tile.UpdateSelfSprite(0);

                    TileIndex++;
                }
                else if (TileIndex == 1)
                {

                    TileTypes[1] = GameClass.Game_Class_PointShunXinGueiZi();
                    // Redraws the second type until it differs from the first, so a two-tile piece
                    // never has two tiles of the same type.
                    while (TileTypes[1] == TileTypes[0])
                    {
                        TileTypes[1] = GameClass.Game_Class_PointShunXinGueiZi();
                    }
                    Tile.Peas_Title_BoxType = TileTypes[1];
                    Tile.UpdateSelfSprite(0);
                }
            }
        }
        GameClass.Game_Class_KBaiMount = 0;
        // Saves the new piece right away so that ReadSelfMoveKuai can rebuild it later.
        SaveSelfMoveKuai();
    }
    /// <summary>
    /// 保存自己的方块
    /// </summary>
    void SaveSelfMoveKuai()
    {
        int TileIndex = 0;
        // Stores the tile count first. ReadSelfMoveKuai uses it to pick the prefab to load.
        PlayerPrefs.SetInt("DatePeasMoveTotal", WillMoveGame.transform.GetComponentsInChildren<PeasTitle>().Length);
        foreach (PeasTitle Tile in WillMoveGame.transform.GetComponentsInChildren<PeasTitle>())
        {
            // Types are saved by child order as "DatePeasMove0", "DatePeasMove1" and so on.
            PlayerPrefs.SetInt("DatePeasMove" + TileIndex.ToString(), Tile.Peas_Title_BoxType);
            TileIndex++;
        }
    }
    /// <summary>
    /// 读取
    /// </summary>
    public void ReadSelfMoveKuai()
    {
        // Precondition: SaveSelfMoveKuai has run. The count picks the prefab name, and TileTypes
        // holds at most two tiles.
        int TileCount = PlayerPrefs.GetInt("DatePeasMoveTotal");
        BoxMOunt = TileCount;
        if (TileCount == 1)
        {
            RotationGa.SetActive(false);
        }
        else
        {
            RotationGa.SetActive(true);
        }
        // The saved count doubles as the prefab name, as in BuiltOne.
        WillMoveGame = Instantiate(Resources.Load(TileCount.ToString())) as GameObject;
        WillMoveGame.transform.SetParent(GameObject.Find("BuiltBoxGameObject").transform);
        WillMoveGame.transform.localPosition = Vector3.zero;
        int[] TileTypes = new int[2];
        int TileIndex = 0;

        foreach (PeasTitle Tile in WillMoveGame.transform.GetComponentsInChildren<PeasTitle>())
        {
            // Tile i takes the type saved for tile i, so the saved types return in the same child
            // order as GetComponentsInChildren gave when saving.
            TileTypes[TileIndex] = PlayerPrefs.GetInt("DatePeasMove" + TileIndex.ToString());
            Tile.Peas_Title_BoxType = TileTypes[TileIndex];
            Tile.UpdateSelfSprite(0);
            TileIndex++;
        }
        GameClass.Game_Class_KBaiMount = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {



        if (SpecialFun.ChoiceFunOpen == false && SpecialFun.DestoryFunOpen == false)
        {
            // A release with no drag on a two-tile piece is a rotate tap. Any other release,
            // including a tap on a one-tile piece, goes to the drop branch.
            if (StartToMove == false && BoxMOunt == 2)
            {
                //将方块旋转60度
                Vector3 eventDat = MyCamera.ScreenToWorldPoint(eventData.position);
                // Rotation needs the release to land in the same spawn box that OnPointerDown
                // checks: x from -1.5 to 1.5 and y from -6 to -3.
                if (eventDat.x > -1.5f && eventDat.x < 1.5f)
                {
                    if (eventDat.y > -6f && eventDat.y < -3f)
                    {
                        if (GameClass.Game_Class_HelpMoShi == true)
                        {//帮助模式
                            // In help mode, rotation works only while the second help piece is on
                            // screen, and at most twice.
                            if (GameClass.Game_Class_HelpIndex == 2 && GameClass.Game_Class_Tipmount < 2)
                            {//第三次提示模式
                                GameClass.Game_Class_Tipmount++;

                                SoundManager.PlaySnd(12);
                                // Snapping to WillRotation first means that a tap made while a
                                // 0.15 s tween is still running starts from the angle where that
                                // tween ends. Six taps bring the piece back to its start angle.
                                WillMoveGame.transform.rotation = WillRotation;
                                WillMoveGame.transform.DORotate(WillMoveGame.transform.rotation.eulerAngles + new Vector3(0, 0, 60), 0.15f);
                                WillRotation = Quaternion.Euler(WillMoveGame.transform.rotation.eulerAngles + (new Vector3(0, 0, 60)));
                                BOTH = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                                for (int G = 0; G < BOTH.Length; G++)
                                {
                                    BOTH[G].WaitTimeToRotation();
                                }
                                // After the second help rotation, the tip picture gives way to the
                                // move animation with HelpInt 2.
                                if (GameClass.Game_Class_Tipmount == 2)
                                {
                                    //关闭旋转强调提示
                                    FindObjectOfType<GameUI>().TipPicTure.SetActive(false);
                                    FindObjectOfType<GameUI>().AnimatorHelpMove.gameObject.SetActive(true);

                                    FindObjectOfType<GameUI>().AnimatorHelpMove.SetInteger("HelpInt", 2);
                                }
                            }
                        }
                        else
                        {
                            SoundManager.PlaySnd(12);
                            WillMoveGame.transform.rotation = WillRotation;
                            WillMoveGame.transform.DORotate(WillMoveGame.transform.rotation.eulerAngles + new Vector3(0, 0, 60), 0.15f);
                            WillRotation = Quaternion.Euler(WillMoveGame.transform.rotation.eulerAngles + (new Vector3(0, 0, 60)));
                            BOTH = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                            for (int G = 0; G < BOTH.Length; G++)
                            {
                                BOTH[G].WaitTimeToRotation();
                            }
                        }

                    }
                }
            }
            else
            {
                //投放放置方块模块 
                int RestMount = BoxMOunt;
                if (WillMoveGame != null)
                {
                    BOTH = WillMoveGame.GetComponentsInChildren<PeasTitle>();
                    RaycastHit2D[] TileRayCast = new RaycastHit2D[BOTH.Length];

                    //1.判断是否可放入方块

                    for (int i = 0; i < BOTH.Length; i++)
                    {
                        // Casts along +z from each tile, 100 units, against the "LiuBian" layer
                        // only.
                        TileRayCast[i] = Physics2D.Raycast(BOTH[i].transform.position, Vector3.forward, 100, 1 << LayerMask.NameToLayer("LiuBian"));
                    }
                    for (int i = 0; i < BOTH.Length; i++)
                    {
                        if (TileRayCast[i].transform != null)
                        {
                            if (TileRayCast[i].transform.GetComponent<PeasTitle>().Peas_Title_BoxType == -1 && TileRayCast[i].transform.GetComponent<PeasTitle>().Suo == false)
                            {
                                RestMount--;
                            }
                        }
                    }
                    //能将方块放入
                    if (RestMount == 0)
                    {
                        // Index 3 means the third help piece is the one being placed. The help UI
                        // closes, and the index moves to 4 so this runs once; the next BuiltOne
                        // then ends help mode.
                        if (GameClass.Game_Class_HelpIndex == 3)
                        {
                            //曾经提示文字全部关闭
                            FindObjectOfType<GameUI>().ThreeHelpImage[0].SetActive(false);
                            FindObjectOfType<GameUI>().ThreeHelpImage[1].SetActive(false);
                            FindObjectOfType<GameUI>().ThreeHelpImage[2].SetActive(false);
                            FindObjectOfType<GameUI>().AnimatorHelpMove.gameObject.SetActive(false);
                            //非帮助提示按钮出现
                            FindObjectOfType<GameUI>().XianShiSomeOnHelp();
                            //关闭小图片提示
                            FindObjectOfType<GameUI>().ThreeSmallImage[0].SetActive(false);
                            FindObjectOfType<GameUI>().ThreeSmallImage[1].SetActive(false);
                            FindObjectOfType<GameUI>().ThreeSmallImage[2].SetActive(false);
                            FindObjectOfType<GameUI>().GetComponent<Canvas>().sortingOrder = 11;
                            GameClass.Game_Class_HelpIndex = 4;
                        }
                        // Clearing StartNext blocks OnDrag until some other code sets it true
                        // again.
                        GameClass.Game_Class_StartNext = false;
                        for (int i = 0; i < BOTH.Length; i++)
                        {
                            BOTH[i].UpdateSelfSprite(0);

                        }
                        // Each tile takes its cell's position, parent and grid coordinates, and
                        // moves onto the board layer so later raycasts hit it. It is then stored
                        // in GameMainTitle[shu, heng] and in TwoPeas, and the empty cell object is
                        // destroyed.
                        for (int i = 0; i < BOTH.Length; i++)
                        {
                            BOTH[i].transform.position = TileRayCast[i].transform.position;
                            BOTH[i].transform.SetParent(TileRayCast[i].transform.parent);
                            BOTH[i].heng = TileRayCast[i].transform.GetComponent<PeasTitle>().heng;
                            BOTH[i].shu = TileRayCast[i].transform.GetComponent<PeasTitle>().shu;
                            BOTH[i].gameObject.layer = LayerMask.NameToLayer("LiuBian");
                            GameClass.Game_Class_GameMainTitle[BOTH[i].shu, BOTH[i].heng] = BOTH[i].transform.gameObject;
                            FindObjectOfType<GameMainPlay1>().TwoPeas[i] = BOTH[i].transform.gameObject;
                            Destroy(TileRayCast[i].transform.gameObject);
                        }
                        // The container is destroyed only after its tiles have been reparented, so
                        // the tiles stay on the board.
                        Destroy(WillMoveGame);
                        WillRotation = Quaternion.Euler(Vector3.zero);
                        FindObjectOfType<GameMainPlay1>().WillMouseButtonDown();

                    }
                    else
                    {
                        // Tweens the piece back to spawn over 0.35 s and clears the drag look that
                        // OnDrag set.
                        WillMoveGame.transform.DOLocalMove(Vector3.zero, 0.35f);
                        BOTH = WillMoveGame.GetComponentsInChildren<PeasTitle>();
                        for (int i = 0; i < BOTH.Length; i++)
                        {
                            BOTH[i].UpdateSelfSpriteTS(BOTH[i].Peas_Title_BoxType, false);
                        }

                    }
                    ButtonDown = false;
                    StartToMove = false;
                }
            }
        }
        // Runs after any release while a piece exists, including when the guard at the top skipped
        // everything else. It sends the piece back to spawn and clears its drag look.
        if (WillMoveGame != null)
        {
            WillMoveGame.transform.DOLocalMove(Vector3.zero, 0.35f);
            BOTH = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
            for (int i = 0; i < BOTH.Length; i++)
            {
                BOTH[i].UpdateSelfSpriteTS(BOTH[i].Peas_Title_BoxType, false);
            }

        }
        // Clearing DownTip stops Update from moving the piece.
        DownTip = false;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (SpecialFun.ChoiceFunOpen == false && SpecialFun.DestoryFunOpen == false)
        {
            Vector3 eventDat = MyCamera.ScreenToWorldPoint(eventData.position);
            if (eventDat.x > -1.5f && eventDat.x < 1.5f)
            {
                if (eventDat.y > -6f && eventDat.y < -3f)
                {
                    // Records the press point. OnDrag measures the 0.2 threshold from it.
                    mouseButtonStart = MyCamera.ScreenToWorldPoint(eventData.position);
                    ButtonDown = true;
                    DownTip = true;
                }
            }
            // Every press resets StartToMove, even outside the box, so each gesture is judged
            // again from the start.
            StartToMove = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Dragging also needs GameClass.Game_Class_StartNext, which a placement clears.
        if (SpecialFun.ChoiceFunOpen == false && SpecialFun.DestoryFunOpen == false && GameClass.Game_Class_StartNext)
        {

            if (StartToMove == false)
            {
                StartDragPostion = MyCamera.ScreenToWorldPoint(eventData.position);
                // For example, a press at (0, -4.5) that moves to (0.15, -4.4) stays a tap, while
                // a move to (0.25, -4.5) starts a drag.
                if (GetReadyToMove(mouseButtonStart, StartDragPostion))
                {
                    StartToMove = true;
                    EndDragPostion = StartDragPostion;
                }
            }

            // A drag that began outside the spawn box sets StartToMove but does not move the
            // piece, because DownTip is false.
            if (StartToMove && DownTip)
            {
                StartDragPostion = MyCamera.ScreenToWorldPoint(eventData.position);
                BOTH = WillMoveGame.transform.GetComponentsInChildren<PeasTitle>();
                for (int i = 0; i < BOTH.Length; i++)
                {
                    // Passing true gives the tiles their dragging look. OnPointerUp passes false
                    // to clear it.
                    BOTH[i].UpdateSelfSpriteTS(BOTH[i].Peas_Title_BoxType, true);
                }
                EndDragPostion = StartDragPostion;
            }
        }
    }

    #region 辅助函数
    /// <summary>
    /// 入防止一直抖动 计算当前是否是真正的滑动操作
    /// </summary>
    bool GetReadyToMove(Vector2 Start, Vector2 End)
    {
        float x = Mathf.Abs(End.x - Start.x);
        float Y = Mathf.Abs(End.y - Start.y);

        // The drag starts when either axis moves more than 0.2 world units.
        if (Mathf.Abs(x) > 0.2f || Mathf.Abs(Y) > 0.2f)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获得移动方向
    /// </summary>
    private int ReturnDirection(Vector2 Start, Vector2 End)
    {
        float x = Mathf.Abs(End.x - Start.x);
        float Y = Mathf.Abs(End.y - Start.y);
        // A tie goes to 2. For example, dx 0.3 and dy 0.3 return 2, while dx 0.4 and dy 0.3 return
        // 1.
        if (x - Y > 0)
        {
            //在移动左右方向
            return 1;
        }
        //在移动Y轴方向
        return 2;
    }
    private void GetPlayerMoveDerction()
    {
    }

    #endregion
    public void KeepGameDataReferences()
    {
        GameData.AddOneGoodsAndExp(1, 2, Vector3.zero, 0, null);
        GameData.AddOneGoodsAndExpNoXianZhi(1, 2, Vector3.zero, 0, null);
        // As in MousnPostion, this calls the two GameData methods with fixed arguments and sets
        // AdvancedOrderDropTime to 0.534.
        GameData.AdvancedOrderDropTime = 0.534f;
    }

    public void KeepUiReferences()
    {
        UIMgr.Instance.ShowUI(string.Empty, typeof(int), null);
        UIMgr.Instance.HideUI(string.Empty, null);
        ComUtil.AddGameObjectTo(transform, transform);
        ComUtil.AvatarID2NPCID(1);
        ComUtil.GetAvatarSpriteByAvatarID(4);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }
    public void OnDrop(PointerEventData eventData)
    {

    }
}
#endregion
