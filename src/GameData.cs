/*
 * Holds static game-wide settings and state: screen and grid constants, shared atlas and material
 * slots, the current game state with its change event, and the choice of PHP server endpoints. A
 * server URL is a base address joined with a path; the base comes from the phpServerIP override
 * when that is set, otherwise from an indexed list. The path is picked by the PHPServetType
 * value's integer. The debug flag that steers the base choice is read from a JSON config loaded
 * lazily on first use, so a server lookup without an override can trigger that load.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJson;

public class GameData
{
    /// <summary>
    /// Paths appended to the server base address; GetPHPServerUrl indexes this list with the
    /// PHPServetType value cast to int, so the position of each entry is what a given type resolves
    /// to.
    /// </summary>
    static List<string> phpVersionVerifyUrlList = new List<string>
    {
       "api/version-control",  //游戏版本验证调整设置
        "api/activity-multiple",   //Gacha每日随机倍数2x, 3x, 4x
        "api/activity-times-recording",//Gacha累计抽卡数奖励 20, 40 
        "api/third-pay-switch-new",//支付总开关，控制是否做支付页面弹出验证
        "api/paypal-un-order",//paypal 异常退出时订单信息
        "api/check-mail",//mail检查
        "api/mail-behavior",//邮件日志
        "api/activity-goods",//Gacha奖励道具 8, 16 
        "api/ad-rank",// 排行榜
        "api/activity-single",//分时段抽卡活动
        "api/recharge-count", //充值总次数
    };
    // PHP服务器IP
    public static string phpServerIP = string.Empty;

    /// <summary>
    /// Candidate base addresses, each ending in a slash so a path from phpVersionVerifyUrlList can
    /// be appended as is; index 2 is used unless DebugEnabled substitutes a saved index.
    /// </summary>
    static List<string> phpServerIPList = new List<string>
    {
       "http://192.168.196.81/",    // 测试服务器
       "http://game-server.example/",    // 线上服务器
       "http://game-mirror.example/",    // 线上服务器
    };

    public const int SCREEN_DESIGN_WIDTH = 1334;
    public const int SCREEN_DESIGN_HEIGHT = 750;
    /// <summary>
    /// Height over width of the design resolution, 750 / 1334 ≈ 0.562; casting the height to float
    /// makes this floating-point division, where integer division would give 0.
    /// </summary>
    public const float SCREEN_RATIO_HW = (float)SCREEN_DESIGN_HEIGHT / SCREEN_DESIGN_WIDTH;

    // iPhone X分辨率 2436 x 1125
    public const int IPHONE_X_SCREEN_WIDTH = 2436;
    public const int IPHONE_X_SCREEN_HEIGHT = 1125;

    // iPhone X上下不可用区域
    public const int IPHONE_X_TOP_DANGER_HEIGHT = 132;
    public const int IPHONE_X_SAFE_WIDTH = 2172;
    public const int IPHONE_X_BOTTOM_DANGER_HEIGHT = 60;

    // 游戏状态改变时的事件队列
    public static Action<GameState, GameState> Event_GameStateChanged;

    public static GameObject[] closeArray;
    public static Sprite[] sprites;

    public static int mServerTimestamp = 0;

    public static long mServerTimestampLong = 0;    // 纳秒
    public static long mLocalTimestampLong = 0;    // 纳秒

    public static int[] playerDataRewardID =
    {
        150016, 150017, 150018, 150019, 150020, 150021, 150022, 150023, 150024, 150027, 150028, 150029, 150031
    };

    // 游戏格子数据
    public static float grid_W = 1.28f;
    /// <summary>
    /// Computed on every read, so a change to grid_W carries through; the default 1.28 gives 0.64.
    /// </summary>
    public static float grid_W_half
    {
        get { return grid_W * 0.5f; }
    }
    public static float grid_H = 0.64f;
    /// <summary>
    /// Also derived on each read: the default 0.64 gives 0.32.
    /// </summary>
    public static float grid_H_half
    {
        get { return grid_H * 0.5f; }
    }

    // 当前玩家数据
    public static PlayerModel curPlayerModel = PlayerModel.None;

    // 游戏状态
    static GameState gameState = GameState.HomePage;

    public static GameState GameState
    {
        get
        {
            return gameState;
        }
        set
        {
            // Assigning the state it already holds does nothing: no log line and no event.
            if (gameState != value)
            {
                WelvaroDebug.Log("GameData", string.Format("GameState Changed from {0} to {1}", gameState, value), WelvaroDebug.SymbolType.Tilde);

                // The old value is captured before the field is overwritten so handlers can be
                // given it.
                GameState prevState = gameState;

                // 改变游戏状态
                gameState = value;

                // 通知所有注册了游戏状态改变的事件
                if (Event_GameStateChanged != null)
                {
                    // Handlers receive the new state first and the previous one second; the field
                    // is already updated, so reading GameData.GameState inside a handler returns
                    // the new state.
                    Event_GameStateChanged(gameState, prevState);
                }
            }
        }
    }

    public static int mTerrainId = 1;                            // 地形ID
    public static uint mSquareId = 17001;								 // 默认地板ID

    public static Material mPutGreyMaterial = null;
    public static Material mSprite2DMaterial = null;
    public static Material mEpisodesMaterial = null;


    public static bool IsPlaceItem = false;

    /// <summary>
    /// Linear scan over the 13 IDs in playerDataRewardID; for example 150027 returns true, while
    /// 150025 returns false because the list skips it.
    /// </summary>
    public static bool IsPlayerDataReward( int itemID )
    {
        for (int i = 0; i < playerDataRewardID.Length; i++)
        {
            if (itemID == playerDataRewardID[i])
            {
                return true;
            }
        }

        return false;
    }

    // 是否开启常规Log
    public static bool isLogOpen = false;

    //游戏的配置json
    static SimpleJson.JsonObject config = null;

    public static UIAtlas GameFile_ProductIcon01_atlas = null;
    public static UIAtlas GameFile_ProductIcon02_atlas = null;
    public static UIAtlas GameFile_ProductIcon_atlas = null;
    public static UIAtlas GameFile_AchievementIcon_atlas = null;
    public static UIAtlas GameFile_00_Atlas = null;
    public static UIAtlas GameFile_01_Atlas = null;
    public static UIAtlas GameFile_02_Atlas = null;
    public static UIAtlas GameFile_03_Atlas = null;
    public static UIAtlas GameGUI_Ranking_Atlas = null;
    public static UIAtlas GameGUI_Monopoly_atlas = null;
    public static UIAtlas Game_BuildingIcon_atlas = null;
    public static UIAtlas Game_BuildingIcon_atlas01 = null;
    public static UIAtlas Game_BuildingIcon_atlas02 = null;
    public static UIAtlas Game_BuildingIcon_atlas03 = null;
    public static UIAtlas Game_BuildingIcon_atlas04 = null;
    public static UIAtlas GameUI_BuildingShop_Atlas = null;
    public static UIAtlas Game_GameGUI_Pyramid = null;
    public static UIAtlas GameGUI_DIYSystem_atlas = null;
    public static UIAtlas GUI_00_atlas = null;
    public static UIAtlas GUI_01_Atlas = null;
    public static UIAtlas GUI_02_Atlas = null;
    public static UIAtlas GUI_04_Atlas = null;
    public static UIAtlas NeedLoadGUI02_atlas = null;
    public static UIAtlas GameGUI_AvatarBox_atlas = null;
    public static float FactoryDropTime = 0.35f;
    public static float IntermediateOrderDropTime = 0.35f;
    public static float AdvancedOrderDropTime = 0.3f;

    public static string GetPHPServerIP() 
    {
        // A non-empty override wins outright and the config is not read.
        if (!string.IsNullOrEmpty(phpServerIP)) 
        {
            return phpServerIP;
        }

        int serverIndex = 2;
        if (GameData.DebugEnabled)
        {
            // The saved index is consulted only when DebugEnabled is true; with three entries, a
            // saved 3 or higher is replaced below.
            serverIndex = PlayerProfile.LoadPHPServerIndex();

            // Stored indexes past the list's end fall back to 0.
            if (serverIndex >= phpServerIPList.Count)  // 验证是否超出索引
            {
                serverIndex = 0;           // 默认服务器一号
            }
        }

        return phpServerIPList[serverIndex];
    }

    /// <summary>
    /// Chooses the base the same way as GetPHPServerIP, repeated inline, then appends the path for
    /// type; with no override and debug off, the result is the base at index 2 followed by the path
    /// at (int)type.
    /// </summary>
    public static string GetPHPServerUrl(PHPServetType type) 
    {
        string url = string.Empty;

        if (!string.IsNullOrEmpty(phpServerIP))
        {
            url = phpServerIP + phpVersionVerifyUrlList[(int)type];
        }
        else
        {
            int serverIndex = 2;
            if (GameData.DebugEnabled)
            {
                serverIndex = PlayerProfile.LoadPHPServerIndex();

                // Same bound check as GetPHPServerIP, so both methods pick the same base for a
                // given saved index.
                if (serverIndex >= phpServerIPList.Count)  // 验证是否超出索引
                {
                    serverIndex = 0;           // 默认服务器一号
                }
            }

            url = phpServerIPList[serverIndex] + phpVersionVerifyUrlList[(int)type];
        }
       

        return url;
    }

    public static bool GetTerrainAttribute(int _gridID)
    {
        return false;
    }

    //构造函数
    public GameData()
    { }

    public static SimpleJson.JsonObject Config {
        get {
            // The "config" text asset is loaded through ResMgr and parsed only on the first read;
            // later reads return the cached object.
            if(config == null){
                string json = (ResMgr.Instance.Load("config", typeof(TextAsset)) as TextAsset).text;
                config = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
            }
            return config;
        }
    }

    public static bool DebugEnabled {
        // True only when the entry's text is exactly "true", so "True" or "1" read as false; every
        // read goes through Config.
        get { return Config["DebugEnabled"].ToString().Equals("true"); }
    }

    public static bool PackageType {
        // True only when the entry's text is exactly "main".
        get { return Config["PackageType"].ToString().Equals("main"); }
    }

    public static string BuildId
    {
        get { return Config["BuildId"].ToString(); }
    }

    public static void AddOneGoodsAndExp(int Key, int Mount,Vector3 Postion,int ID = 0, Transform TagertTran = null)
    {
    }

    public static void AddOneGoodsAndExpNoXianZhi(int Key, int Mount, Vector3 Postion, int ID = 0, Transform TagertTran = null)
    {
    }

    public static void AdjustUILayoutOnIPhoneX( RectTransform outline, bool onlyBottom = false )
    {
    }

    public static float GetAdjustUILayoutOnIPhoneXBottomValue()
    {
        // Falls as screen height grows: 45000 / 1125 = 40 and 45000 / 750 = 60.
        return 45000f / Screen.height;
    }
}
