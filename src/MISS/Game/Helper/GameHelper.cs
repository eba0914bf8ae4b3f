/*
 * Keeps player progress in PlayerPrefs through static methods: gold balance, chosen character, ten
 * per-character unlock flags, a first-entry flag, music volume, a sound on/off flag and a per-day
 * share counter. InitData writes a default for each key only when that key is missing, so calling
 * it again leaves saved values alone. The getters and setters then read and write the same keys
 * directly. The class keeps three static fields; every other value goes straight through
 * PlayerPrefs.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace MISS.Game.Helper
{
    public class GameHelper : MonoBehaviour
    {
        /// <summary>
        /// Ten entries: indices 0 to 4 hold 0 and indices 5 to 9 hold 1.
        /// </summary>
        public static int[] Game_Helper_ColorPlayer = new int[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1 };
        public static bool Game_Helper_AgainGame = true;//是否从开始
        private static bool Game_Helper_JiaZai = true;//是否加载
        void Start()
        {

        }
        /// <summary>
        /// Returns Speed unchanged; EnemyDerction does not affect the result.
        /// </summary>
        public static float Game_Helper_GetEnemyCurrentSpeed(int EnemyDerction, float Speed)
        {
            return Speed;
        }
        /// <summary>
        /// 代理
        /// </summary>
        public static void Game_Helper_UseDelegate()
        {

        }
        public static void Game_Helper_BackGroundMove()
        {
        }
        /// <summary>
        /// Each call below writes its default only for a missing key: gold 20, chosen character 1,
        /// unlock flags, first-entry 0, music 1 and sound 1.
        /// </summary>
        public static void InitData()
        {
            Game_Helper_initPlayerGlodMount();
            Game_Helper_InitPlayerChoice();
            InitPlayerData();
            OneEnterGame();
            VioceVolume();
            InitVioce();

        }
        #region 玩家金币
        /// <summary>
        /// 初始化玩家当前已经持有的金币
        /// </summary>
        public static void Game_Helper_initPlayerGlodMount()
        {
            // The empty branch keeps an existing balance; only a first run gets the starting 20
            // gold.
            if (PlayerPrefs.HasKey("Glod"))
            {
            }
            else
            {
                PlayerPrefs.SetInt("Glod", 20);
            }
        }
        /// <summary>
        /// 增加玩家当前金币
        /// </summary>
        public static void Game_Helper_AddPlayerGlodMount(int Value)
        {
            // No bound is checked, so a negative Value lowers the balance.
            PlayerPrefs.SetInt("Glod", PlayerPrefs.GetInt("Glod") + Value);
        }
        /// <summary>
        /// 减少玩家当前金币
        /// </summary>
        public static bool Game_Helper_DelPlayerGlodMont(int Value)
        {
            // Refuses a purchase that would go below zero. With 20 gold, Value 25 returns false
            // and changes nothing, while Value 20 leaves 0 and returns true.
            if (PlayerPrefs.GetInt("Glod") - Value >= 0)
            {
                PlayerPrefs.SetInt("Glod", PlayerPrefs.GetInt("Glod") - Value);
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 获取玩家当前的金币
        /// </summary>
        public static int Game_Helper_GetPlayerGlodMount()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so this reads 0 until the key has
            // been written.
            return PlayerPrefs.GetInt("Glod");
        }
        #endregion
        #region 人物
        /// <summary>
        /// 初始化玩家当前选择的人物
        /// </summary>
        public static void Game_Helper_InitPlayerChoice()
        {
            if (PlayerPrefs.HasKey("Player"))
            {
            }
            else
            {
                // Character 1 is the default choice. This "Player" key is separate from the
                // "Player0" to "Player9" unlock keys.
                PlayerPrefs.SetInt("Player", 1);
            }
        }
        /// <summary>
        /// 当前玩家选择的人物
        /// </summary>
        public static int Game_Helper_CurrentPlayerChoice()
        {
            return PlayerPrefs.GetInt("Player");
        }
        /// <summary>
        /// 改变玩家选择的人物
        /// </summary>
        public static void Game_Helper_ChangPlayerChoice(int Value)
        {
            // Any int is stored; no range check is made.
            PlayerPrefs.SetInt("Player", Value);
        }
        #endregion
        #region 解锁
        /// <summary>
        /// 初始化人物数据
        /// </summary>
        public static void InitPlayerData()
        {//0 解锁， 1，未解锁
            // Writes keys "Player0" to "Player9". Slot 0 starts unlocked (0) and the other nine
            // start locked (1).
            for (int i = 0; i <= 9; i++)
            {

                if (PlayerPrefs.HasKey("Player" + i.ToString()))
                {
                }
                else
                {
                    if (i != 0)
                    {
                        PlayerPrefs.SetInt("Player" + i.ToString(), 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Player" + i.ToString(), 0);
                    }

                }
            }
        }
        /// <summary>
        /// 获取解锁数据
        /// </summary>
        /// <param name="Value">人物编号</param>
        public static bool GetPlayerData(int Value)
        {
            // A key that was never written reads as 0, so GetPlayerData(12) returns true.
            if (PlayerPrefs.GetInt("Player" + Value.ToString()) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 解锁数据
        /// </summary>
        public static void unlockPlayerData(int Value)
        {
            // Writes 0, the value that GetPlayerData reports as unlocked.
            PlayerPrefs.SetInt("Player" + Value.ToString(), 0);
        }
        #endregion
        #region 第一次进入游戏
        /// <summary>
        /// 第一次
        /// </summary>
        public static void OneEnterGame()
        {
            if (PlayerPrefs.HasKey("OneEnter"))
            {

            }
            else
            {
                PlayerPrefs.SetInt("OneEnter", 0);
            }
        }
        /// <summary>
        /// Returns true on the first call only and then stores 1, so later calls return false. A
        /// missing key reads as 0, so the first call returns true even if OneEnterGame never ran.
        /// </summary>
        public static bool EnterGameOnce()
        {
            if (PlayerPrefs.GetInt("OneEnter") == 0)
            {
                PlayerPrefs.SetInt("OneEnter", 1);
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion
        #region 游戏内音乐
        public static void VioceVolume()
        {
            if (PlayerPrefs.HasKey("Music"))
            {

            }
            else
            {
                // Full volume, 1, is the default. SetMusicVolume stores any float without clamping
                // it.
                PlayerPrefs.SetFloat("Music", 1);
            }
        }

        public static float GetMusicVolume()
        {
            return PlayerPrefs.GetFloat("Music");
        }
        public static void SetMusicVolume(float Value)
        {
            PlayerPrefs.SetFloat("Music", Value);
        }
        /// <summary>
        /// 音效
        /// </summary>
        public static void InitVioce()
        {
            if (PlayerPrefs.HasKey("Voice"))
            {

            }
            else
            {
                PlayerPrefs.SetFloat("Voice", 1);
            }
        }
        public static bool GetVioceVolume()
        {
            // Only an exact 1.0 counts as on. SetVioceVolume writes only 1 or 0.
            if (PlayerPrefs.GetFloat("Voice") == 1.0f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static void SetVioceVolume(bool Value)
        {
            if (Value)
            {
                PlayerPrefs.SetFloat("Voice", 1.0f);
            }
            else
            {
                PlayerPrefs.SetFloat("Voice", 0);
            }
        }
        #endregion
        #region 游戏内分享
        /// <summary>
        /// 分享
        /// </summary>
        public static void ShareMount()
        {
            // "ShareFBWXMount" holds the date of the last share as yyyymmdd. The counter
            // "FBWXMount" restarts at 1 when that date differs and otherwise goes up by one.
            int today = DateTime.Today.Year * 10000 + DateTime.Today.Month * 100 + DateTime.Today.Day;
            // The first share ever starts the count at 1 and records today.
            if (!PlayerPrefs.HasKey("ShareFBWXMount"))
            {

                PlayerPrefs.SetInt("FBWXMount", 1);
                PlayerPrefs.SetInt("ShareFBWXMount", today);

            }
            else
            {
                // A share on a new day resets the count to 1. For example, month 3 and day 5 give
                // Year*10000 + 305, which differs from any other day's value.
                if (today != PlayerPrefs.GetInt("ShareFBWXMount"))
                {
                    PlayerPrefs.SetInt("FBWXMount", 1);
                    PlayerPrefs.SetInt("ShareFBWXMount", today);

                }
                else
                {
                    // A share on the same day adds one, so the third share on a day stores 3.
                    PlayerPrefs.SetInt("FBWXMount", PlayerPrefs.GetInt("FBWXMount") + 1);
                }
            }
        }
        #endregion
    }

}
