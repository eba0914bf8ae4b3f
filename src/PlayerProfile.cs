/*
 * Persists player settings and progress in PlayerPrefs, routing every typed save and load through
 * SaveStringValue and LoadStringValue. Each entry is stored under the key passed through
 * GOLib.Tool.SecurityTool.EncryptString, and its stored text is "key@value" passed through the
 * same call, so a read decodes it, splits it, and accepts it only when the embedded key matches
 * the requested one. Ints, longs and bools travel as decimal text, with bools as 1 or 0. The typed
 * loaders write their default back when nothing usable is found, so reading a key also creates it.
 * Every save calls PlayerPrefs.Save at once, and ClearProfile wipes all entries.
 */
using System;
using System.Security.Cryptography;

public class PlayerProfile 
{
    //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝在游戏刚开始提前加载的信息［不会之间通过之前的save函数存储];

    #region 私有成员
    //这是保存int test 值
    static string KeySaveIntTest                                    =   "save_int_test";

    /// <summary>
    /// These keys are handed to the helpers in plain text and transformed before they reach
    /// PlayerPrefs, so renaming any of them leaves data already saved under the old name
    /// unreachable.
    /// </summary>
    static string KeyGameFristConnectServer                         =   "KeyGameFristConnectServer";
    static string KeySaveServerListHashCode                         =   "KeySaveServerListHashCode";
    static string KeyDebugServerIndex                               =   "debug_server_index";
    static string KeyServerIp = "KeyServerIp";
    static string KeyServerPort = "KeyServerPort";
    static string KeyServerPortList = "KeyServerPortList";
    static string KeyDebugAccountNumber                             =   "account_number";

    static string KeySaveFaceBookID                                 =   "save_string_facebookid";
	static string KeySaveFaceBookName                               =   "save_string_facebookname";
    static string KeyTutorialIndex                                  =   "tutorial_index+{0}";
    static string KeyFactoryHarvestTutorial                         =   "factory_harvest_tutorial";
    static string KeyDecorateBuildingID                             =   "dcorate_building_index+{0}";
    static string KeyRateGameDisplayed                              =   "rate_game_displayed";
    static string KeyIsNpcAcc                                       =   "debug_isNpcAcc";
    static string KeyIsClickRecyli                                  =   "KeyIsClickRecyli";

    static string KeySaveFacebookShareCouont                               =   "save_facebookshare_count";
    static string KeySaveShowRecommandFriend                               =   "save_show_recommand_friend";
    static string KeySavePlayerHeadUnLockInfo                              =   "save_player_head_unlock_info";
    /// <summary>
    /// Patterns holding {0} are filled with string.Format, and the '+' is literal, so id 7 gives
    /// "Achievement_Id_+7".
    /// </summary>
    static string KeyAchievementID                                  =   "Achievement_Id_+{0}";
    /// <summary>
    /// The space before '+' is part of the key: id 3 gives "RepairBuilding_Id +3".
    /// </summary>
    static string KeyRepairBuildingID                               =   "RepairBuilding_Id +{0}";
    static string KeySaveFaceBookHeadUrl                              =   "KeySaveFaceBookHeadUrl";
    static string KeySaveFaceBookHeadID                              =   "KeySaveFaceBookHeadID";
    static string KeySaveFactoryModeLastTime                        =   "KeySaveFactoryModeLastTime";
    static string KeyCurUserAccounts                                =   "KeyCurUserAccounts";
    static string KeyCurUserPasswrod                                =   "KeyCurUserPasswrod";
    static string KeySavePlayerGameAccount                          =   "KeySavePlayerGameAccount";
    static string KeyAvatarIconSwitch                               =   "KeyAvatarIconSwitch";
    static string KeyTheatreTimeSpan                                =   "KeyTheatreTimeSpan_{0}";
    static string KeyMonopoly                                       =   "KeyMonopoly";
    static string KeyMonopolyIndex                                  =   "KeyMonopolyIndex";
    static string KeyAvatarIconUnlock                               =   "KeySaveAvatarNewUnlock";
    static string KeyVideoRewardCount                               =   "KeyVideoRewardCount";
    static string KeyVideoRewardTime                                =   "KeyVideoRewardTime";
    static string KeyFarmVideoRewardCount                           =   "KeyFarmVideoRewardCount";
    static string KeyJudgeToday                                     =   "KeyJudgeToday";
    static string KeyRandomVideoMaxCount                            =   "KeyRandomVideoMaxCount";
    static string KeyContinuousDeleteCount                          =   "KeyContinuousDeleteCount";
    static string KeyPlayVideoIndex                                 =   "KeyPlayVideoIndex";
    static string KeyTravelBusinessman                              =   "KeyTravelBusinessman";
    static string KeyCoolDown                                       =   "KeyCoolDown";
    static string KeyNoticePositionX                                =   "KeyNoticePositionX";
    static string KeyNoticePositionY                                =   "KeyNoticePositionY";
    static string KeyLoadTownHallIsTip                              =   "load_town_hall_is_tip";
    static string KeySaveTownHallIsTipInUI                          =   "save_town_hall_is_tip_in_ui";
    static string KeyTownHallCurrentLevel                           =   "key_town_hall_current_level";

    #endregion

    #region 保存的相关通知

    #region 保存版本相关操作

	public static int ProfileVersion = 1;
	public static string KeyProfileVersion = "profile_version";
	/// <summary>
	/// Names the entry that CheckDeviceUniqueID uses to remember the device ID that first ran this
	/// profile.
	/// </summary>
	public static string KeyDeviceUniqueID = "device_unique_id";

    /// <summary>
    /// 判断是不是刚安装的APP
    /// </summary>
    public static bool CheckDeviceUniqueID()
    {
        // An entry that fails the key check also comes back empty here, and is then handled like a
        // first launch and overwritten.
        string ret = LoadStringValue(KeyDeviceUniqueID);

        if (!String.IsNullOrEmpty(ret))
        {
            // Later launches report whether the stored ID still equals the current
            // CommonTools.GetDeviceUID() value.
            return ret.Equals(CommonTools.GetDeviceUID());
        }
        else
        {
            // Stores the current ID so the next call takes the comparison branch; after
            // ClearProfile this branch runs again and returns true.
            SaveStringValue(KeyDeviceUniqueID, CommonTools.GetDeviceUID());
            return true;
        }
    }
	public static bool HasKey(string key)
	{
		// The key is transformed exactly as in SaveStringValue, so this finds entries written by
		// the helpers, and also any key a typed loader has merely read, since those loaders store
		// their default.
		string encryptKey = GOLib.Tool.SecurityTool.EncryptString(key);
		return UnityEngine.PlayerPrefs.HasKey(encryptKey);
	}
	#endregion

	#region 基础工具函数
	/// <summary>
	/// Unlike the other helpers, this writes a raw int under the untransformed key, so
	/// LoadStringValue and HasKey never see it; it can only be read back with
	/// PlayerPrefs.GetInt(KeyProfileVersion).
	/// </summary>
	private static void SaveProfileVersion(int version)
	{
		UnityEngine.PlayerPrefs.SetInt(KeyProfileVersion, version);
		UnityEngine.PlayerPrefs.Save();
	}
    private static void SaveIntValue(string key, int finalValue)
    {
		// Stored as decimal text, so -5 is saved as "-5" and LoadIntValue parses it back.
		SaveStringValue(key,finalValue.ToString());
    }
    private static void SaveLongValue(string key, long finalValue)
    {
        SaveStringValue( key, finalValue.ToString());
    }

    /// <summary>
    /// Two transformations happen: the key alone becomes the PlayerPrefs key, and "key@value"
    /// becomes the stored string, which lets LoadStringValue check the pairing. PlayerPrefs.Save
    /// runs on every call, so each save is written to disk at once.
    /// </summary>
    private static void SaveStringValue( string key, string finalValue)
    {
        string encryptKey = GOLib.Tool.SecurityTool.EncryptString( key);
        string saveStr = CombineEncryptKeyAndValue( key, finalValue);
        UnityEngine.PlayerPrefs.SetString(encryptKey, saveStr); 
        UnityEngine.PlayerPrefs.Save();
    }

    /// <param name="key">not encrypt key</param>
    private static void SaveBoolValue(string key, bool finalValue)
    {
        // true is stored as 1 and false as 0; LoadBoolValue reads any stored number other than 1
        // as false.
        SaveIntValue(key, finalValue ? 1 : 0);
    }

    private static bool LoadBoolValue(string key, bool defaultValue)
    {
        string finalValue = LoadStringValue( key);

        // Empty covers a missing entry, a failed key check and a stored empty string; in each case
        // the default is saved and returned.
        if (!String.IsNullOrEmpty(finalValue))
        {

            // Int32.Parse throws FormatException or OverflowException if the stored text is not an
            // int, for example a number above int range written through SaveLongValue under the
            // same key.
            int intValue = Int32.Parse(finalValue);
            return (intValue == 1);
        }
        else
        {
            // Writing the default means the next load reads it from storage, and HasKey for this
            // key becomes true.
            SaveBoolValue(key, defaultValue);
            return defaultValue;
        }

    }
    private static int LoadIntValue(string key, int defaultValue)
    {
        // A first LoadIntValue(k, 30) stores "30" and returns 30; later calls parse the stored
        // text.
        string finalValue = LoadStringValue(key);

        if (!String.IsNullOrEmpty(finalValue))
        {
            int intValue = Int32.Parse(finalValue);
            return intValue;
        }
        else
        {
            SaveIntValue(key, defaultValue);
            return defaultValue;
        }
    }


    /// <summary>
    /// Public, unlike the other loaders, but it writes the default back in the same way;
    /// Int64.Parse also accepts anything SaveIntValue stored.
    /// </summary>
    public static long LoadLongValue(string key, long defaultValue)
    {
        string finalValue = LoadStringValue( key);

        if (!String.IsNullOrEmpty(finalValue))
        {
            Int64 longValue = Int64.Parse(finalValue);
            return longValue;
        }
        else
        {
            SaveLongValue(key, defaultValue);
            return defaultValue;
        }
    }
    /// <summary>
    /// Returns an empty string, never null, when the entry is missing, when the decoded text has no
    /// '@', or when the embedded key differs from the one asked for, so an entry copied under
    /// another PlayerPrefs key reads as empty.
    /// </summary>
    private static string LoadStringValue( string key)
    {
        string encryptKey = GOLib.Tool.SecurityTool.EncryptString(key);
        if (UnityEngine.PlayerPrefs.HasKey(encryptKey))
        {
            string encryptValue = UnityEngine.PlayerPrefs.GetString(encryptKey);
            string[] splitArr = SplitDecryptKeyAndValue(encryptValue);
            // The entry splits at its first '@' only, so a value containing '@' (for example an
            // account "a@b") comes back whole.
            if (splitArr !=null && splitArr.Length == 2)
            {
                // String.Equals compares ordinally and case-sensitively against the plain key
                // passed in.
                if (splitArr[0].Equals(key))
                {
                    return splitArr[1];
                }
				return string.Empty;
            }
            return string.Empty;
        }
        return string.Empty;
    }
    #endregion

    #region key 和 value 加解密算法相关

    static string CombineEncryptKeyAndValue( string key, string val)
    {
        // '@' is not escaped, so a key must not contain '@'; if it did, the split would fall
        // inside the key and the check in LoadStringValue would fail.
        return GOLib.Tool.SecurityTool.EncryptString(key + "@" + val);
    }
	
	static string[] SplitDecryptKeyAndValue(string encryptString)
    {
        // Null or empty input returns null, which LoadStringValue treats as having no value.
        if (!String.IsNullOrEmpty(encryptString))
        {
            string combineStr = GOLib.Tool.SecurityTool.DecryptString(encryptString);
            // A limit of 2 keeps everything after the first '@' together; text with no '@' yields
            // a single element, which is then rejected.
            return combineStr.Split(new char[] { '@' }, 2);
        }
        return null;
    }
    #endregion

    #endregion

    #region 仅测试用
    /// <summary>
    /// 为了测试登陆你哇PlayerPrefs.HasKey("key") 这个接口是什么情况的．
    /// CLASS中添加了类方法　SaveIntTest　LoadIntTest　HasTest
    /// 测试结果：
    /// 登陆之后 PlayerPrefs.HasKey("save_int_test") == true
    /// </summary>
    public static void SaveIntTest(int _test)
    {
        SaveIntValue(KeySaveIntTest, _test);
    }
    public static int LoadIntTest()
    {
        // Defaults to 0, which is stored on the first read.
        return LoadIntValue(KeySaveIntTest, 0);
    }
    /// <summary>
    /// 为了测试登陆你哇PlayerPrefs.HasKey("key") 这个接口是什么情况的．
    /// CLASS中添加了类方法　SaveIntTest　LoadIntTest　HasTest
    /// 测试结果：
    /// 登陆之后 PlayerPrefs.HasKey("save_int_test") == true
    /// </summary>
    public static bool HasIntTest()
    {
        // True only when the stored value is exactly 1; on a fresh profile the call stores 0 and
        // returns false.
        return LoadIntTest() == 1;
    }
    #endregion

    #region 游戏加载的时候 读取保存的记录

    static string KeyTargetFrameRate
    {
        get
        {
            // Yields the fixed key "TargetFrameRate_"; Format with no arguments returns the text
            // unchanged.
            return string.Format("TargetFrameRate_");
        }
    }

    static string KeyGameEditorIsEditor
    {
        get {
            // Yields "5KeyGameEditorIsEditor"; changing the 5 moves this flag to a new entry.
            return String.Format("{0}KeyGameEditorIsEditor", 5);
        }
    }

    public static int LoadTargetFrameRate()
    {
        // Defaults to 30, which is written back on the first read.
        return LoadIntValue(KeyTargetFrameRate, 30);
    }

    public static void SaveDebugIsClickRecyli(bool _bool)
    { 
        SaveBoolValue(KeyIsClickRecyli, _bool);
    }
    public static bool LoadDebugIsClickRecyli()
    {
        return LoadBoolValue(KeyIsClickRecyli, false);
    }

    public static void SaveDebugIsNpcAcc(bool _bool)
    {
        SaveBoolValue(KeyIsNpcAcc, _bool);
    }
    public static bool LoadDebugIsNpcAcc()
    {
        return LoadBoolValue(KeyIsNpcAcc, false);
    }

    public static void SavePHPServerIndex(int serverIndex)
    {
        SaveIntValue(KeyDebugServerIndex, serverIndex);
    }

    public static int LoadPHPServerIndex()
    {
        // Defaults to 1 rather than 0.
        return LoadIntValue(KeyDebugServerIndex, 1);
    }

    public static void SaveServerListHashCode(int hashCode)
    {
        SaveIntValue(KeySaveServerListHashCode, hashCode);
    }

    public static int LoadServerListHashCode()
    {
        // Returns 0, after storing it, when no hash has been saved yet.
        return LoadIntValue(KeySaveServerListHashCode, 0);
    }

    public static void SaveServerIp(string serverIp)
    {
        SaveStringValue(KeyServerIp, serverIp);
    }

    public static string LoadServerIp()
    {
        // The string loaders write no default, so a missing or rejected entry returns an empty
        // string each time.
        return LoadStringValue(KeyServerIp);
    }

    public static void SaveServerPortList(string serverPortList)
    {
        SaveStringValue(KeyServerPortList, serverPortList);
    }

    public static string LoadServerPortList()
    {
        return LoadStringValue(KeyServerPortList);
    }

    public static int LoadServerPort()
    {
        // Defaults to 0 when no port has been saved.
        return LoadIntValue(KeyServerPort, 0);
    }

    public static void SaveServerPort(int serverPort)
    {
        SaveIntValue(KeyServerPort, serverPort);
    }

    public static void SaveDebugAccountNumber(string number)
    {
        SaveStringValue(KeyDebugAccountNumber, number);
    }

    public static string LoadDebugAccountNumber()
    {
        return LoadStringValue(KeyDebugAccountNumber);
    }

	public static void SaveMonoPolyFristPointSuffice(string number)
	{
		// Uses an inline literal instead of a key field, so this method and its loader must keep
		// the same text.
		SaveStringValue("MonoPolyFristPointSuffice", number);
	}
	
	public static string LoadMonoPolyFristPointSuffice()
	{
		return LoadStringValue("MonoPolyFristPointSuffice");
	}

    #endregion

    #region 存储和读取固定key的数据

    public static void SaveAchievementIdValue(int id, int value)
    {
        string key = string.Format(KeyAchievementID, id);
        SaveIntValue( key, value);
    }
    
    public static int LoadAchievementIdValue(int id)
    {

        string key = string.Format(KeyAchievementID, id);

        // -1 marks an achievement with no saved value, and is stored on the first read.
        return LoadIntValue(key, -1);
    }
    public static void SaveRepairBuildingCount(int id, int value)
    {
        string key = string.Format(KeyRepairBuildingID, id);
        SaveIntValue(key, value);
    }
    public static int LoadRepairBuildingCount(int id)
    {
        string key = string.Format(KeyRepairBuildingID, id);

        // Defaults to 0 repairs for an id never saved.
        return LoadIntValue(key, 0);
    }
    public static void SaveDecorateBuildingIsClickValue(int id, bool value)
    {
        string key = string.Format(KeyDecorateBuildingID, id);
        SaveBoolValue(key, value);
    }
    public static bool LoadDecorateBuildingIsClickValue(int id)
    {

        string key = string.Format(KeyDecorateBuildingID, id);
        return LoadBoolValue(key, false);
    }

    public static void SaveGameEditorIsEditor(bool value)
    {
        SaveBoolValue(KeyGameEditorIsEditor, value);
    }

    public static bool LoadGameEditorIsEditor()
    {
        // Defaults to true, unlike most of the flags here.
        return LoadBoolValue(KeyGameEditorIsEditor, true);
    }
    public static void SaveFaceBookID(string facebookid)
    {
        SaveStringValue(KeySaveFaceBookID, facebookid);
    }

    public static string LoadFaceBookID()
    {
        return LoadStringValue(KeySaveFaceBookID);
    }
    public static void SaveFaceBookName(string facebookname)
    {
        SaveStringValue(KeySaveFaceBookName, facebookname);
    }

    public static string LoadFaceBookName()
    {
        return LoadStringValue(KeySaveFaceBookName);
    }

    public static string LoadFaceBookHeadUrl()
    {
        return LoadStringValue(KeySaveFaceBookHeadUrl);
    }


    /// <summary>
    /// 保存头像地址
    /// 这个地址是facebook给的而非固定。
    /// 玩家换头像的时候该地址会变
    /// </summary>
    /// <param name="value">Value.</param>
    public static void SaveFaceBookHeadUrl(string value)
    {
        SaveStringValue( KeySaveFaceBookHeadUrl, value);
    }

    public static int LoadFaceBookHeadID()
    {
        // 0 is returned, and stored, when no head ID has been saved.
        return LoadIntValue( KeySaveFaceBookHeadID, 0);
    }

    /// <summary>
    /// 保存玩家的头像信息
    /// 这个地址是固定的，为在服务器里面的数值
    /// </summary>
    public static void SaveFaceBookHeadID(int value)
    {
        SaveIntValue(KeySaveFaceBookHeadID, value);
    }

	/// <summary>
	/// 上次进入厂商模式的时间
	/// </summary>
	public static void SaveFactoryModeLastTime(int value)
	{
		SaveIntValue (KeySaveFactoryModeLastTime, value);
	}
	
	/// <summary>
	/// 上次进入厂商模式的时间
	/// </summary>
	public static int LoadFactoryModeLastTime()
	{
		// Defaults to 0 when nothing has been saved.
		return LoadIntValue (KeySaveFactoryModeLastTime, 0);
	}

    public static string LoadUserAccount()
    {
        return LoadStringValue(KeyCurUserAccounts);
    }
    public static void SaveUserAccount(string value)
    {
        SaveStringValue(KeyCurUserAccounts, value);
    }

    public static string LoadUserPasswrod()
    {
        return LoadStringValue(KeyCurUserPasswrod);
    }
    public static void SaveUserPasswrod(string value)
    {
        SaveStringValue(KeyCurUserPasswrod, value);
    }

    /// <summary>
    /// 是否弹出网页分享界面
    /// </summary>
    public static void SaveIsFaceBookShare(bool isShare)
    {
        // Stored as 1 or 0 under KeySaveFacebookShareCouont; LoadIsFaceBookShare defaults to
        // false.
        SaveBoolValue(KeySaveFacebookShareCouont, isShare);
    }

    public static bool LoadIsFaceBookShare()
    {
        return LoadBoolValue(KeySaveFacebookShareCouont, false);
    }

    public static void SaveIsShowTodayReccommandFriends(bool isShow)
    {
        SaveBoolValue(KeySaveShowRecommandFriend, isShow);
    }

    public static bool LoadIsShowTodayReccommandFriends()
    {
        return LoadBoolValue(KeySaveShowRecommandFriend, false);
    }

    //保存玩家头像解锁信息
    public static void SavePlayerHeadUnLockInfo(int headId, int status)
    {
        // The head ID is appended with no separator, so headId 3 gives
        // "save_player_head_unlock_info3".
        SaveIntValue(KeySavePlayerHeadUnLockInfo + headId, status);
    }
    //读取玩家头像解锁信息
    public static int LoadPlayerHeadUnLockInfo(int headId)
    {
        // -1 marks a head with no saved status.
        return LoadIntValue(KeySavePlayerHeadUnLockInfo + headId, -1);
    }

    /// <summary>
    /// 保存市政厅的红点状态
    /// </summary>
    public static void SaveTownHallIsTip(bool isTip)
    {
        SaveBoolValue(KeyLoadTownHallIsTip, isTip);
    }

    public static bool LoadTownHallIsTip()
    {
        return LoadBoolValue(KeyLoadTownHallIsTip, false);
    }
    public static void SaveTownHallIsTipInUI(bool isTip)
    {
        SaveBoolValue(KeySaveTownHallIsTipInUI, isTip);
    }

    public static bool LoadTownHallIsTipInUI()
    {
        return LoadBoolValue(KeySaveTownHallIsTipInUI, false);
    }

    public static void SaveTownHallCurrentLevel(int level)
    {
        SaveIntValue(KeyTownHallCurrentLevel, level);
    }

    public static int LoadTownHallCurrentLevel()
    {
        // Defaults to level 1.
        return LoadIntValue(KeyTownHallCurrentLevel, 1);
    }

    //﹝｀。′﹞有无头像套装
    public static void SaveTownHallAvatarIconSwitch(bool isTip)
    {
        SaveBoolValue(KeyAvatarIconSwitch, isTip);
    }

    public static bool LoadTownHallAvatarIconSwitch()
    {
        // Defaults to true, so the switch reads as on until it is saved as false.
        return LoadBoolValue(KeyAvatarIconSwitch, true);
    }

    //广告点击完成
    public static void SaveVideoRewardCount(int value)
    {
        SaveIntValue(KeyVideoRewardCount, value);
    }

    public static int LoadVideoRewardCount()
    {
        return LoadIntValue(KeyVideoRewardCount, 0);
    }


    public static void SaveVideoRewardTime(int value)
    {
        SaveIntValue(KeyVideoRewardTime, value);
    }

    public static int LoadVideoRewardTime()
    {
        return LoadIntValue(KeyVideoRewardTime, 0);
    }


    public static void SaveFarmVideoRewardTime(int value)
    {
        // Writes KeyFarmVideoRewardCount, the same key LoadFarmVideoRewardTime reads, so the two
        // must keep that key together.
        SaveIntValue(KeyFarmVideoRewardCount, value);
    }

    public static int LoadFarmVideoRewardTime()
    {
        return LoadIntValue(KeyFarmVideoRewardCount, 0);
    }
    #endregion

    #region 引导动画相关的

    public static void SaveGameFristConnentServer(bool value)
    {
        SaveBoolValue(KeyGameFristConnectServer, value);
    }
    public static bool LoadGameFristConnentServer()
    {
        return LoadBoolValue(KeyGameFristConnectServer, false);
    }

    #endregion

    #region  显示次数最多判断条件

    public static void SaveIsCloseMaxCount(bool value)
    {
        // Stored under KeyJudgeToday, which LoadIsCloseMaxCount reads back.
        SaveBoolValue(KeyJudgeToday, value);
    }

    public static bool LoadIsCloseMaxCount()
    {
        return LoadBoolValue(KeyJudgeToday, false);
    }

    public static void SaveRandomVideoMaxCount(int value)
    {
        SaveIntValue(KeyRandomVideoMaxCount, value);
    }

    public static void SaveContinuousDeleteCount(int value)
    {
        SaveIntValue(KeyContinuousDeleteCount, value);
    }

    public static int LoadContinuousDeleteCount()
    {
        return LoadIntValue(KeyContinuousDeleteCount, 0);
    }

    #endregion

    #region 大富翁

    public static void SaveKeyMonopoly(bool displayed)
    {
        SaveBoolValue(KeyMonopoly, displayed);
    }

    public static bool LoadKeyMonopoly()
    {
        return LoadBoolValue(KeyMonopoly, false);
    }

    public static void SaveMonopolyIndex()
    {
        // Read, increment, write: with nothing stored, the read stores -1 and this saves 0; the
        // next call saves 1.
        int lastIndex = LoadMonopolyIndex();
        lastIndex++;
        SaveIntValue(KeyMonopolyIndex, lastIndex);
    }

    public static int LoadMonopolyIndex()
    {
        // -1 means SaveMonopolyIndex has never run.
        return LoadIntValue(KeyMonopolyIndex, -1);
    }
    #endregion

        #region 清理游戏存档
    /// <summary>
    /// 清理玩家的游戏存档
    /// </summary>
    public static void ClearProfile()
    {
        // Deletes every PlayerPrefs entry, including device_unique_id and the raw profile version,
        // so the next CheckDeviceUniqueID returns true and every loader falls back to its default.
        UnityEngine.PlayerPrefs.DeleteAll();
        UnityEngine.PlayerPrefs.Save();
    }
    #endregion
}
