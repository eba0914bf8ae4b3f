/*
 * Plays a clip once as a flat 2D sound on a new GameObject, only while GameHelper's sound flag is
 * on. The object is marked DontDestroyOnLoad so a scene change does not cut the sound, and it is
 * destroyed after the clip's length scaled by Time.timeScale. Two more static methods call into
 * GameData, UIMgr and ComUtil with fixed arguments.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace UnityEngine
{
    public class AudioSourceObect : Behaviour
    {
        #region    
        public static void AudioSourceObject_PlayClipAtPointS(AudioClip clip)
        {
            if (MISS.Game.Helper.GameHelper.GetVioceVolume())
            {
                //创建一个空物对象 GameObject 名字 One shot audio
                GameObject AudioSourcePoint = new GameObject("One shot audio");
                //使对象不会被销毁
                DontDestroyOnLoad(AudioSourcePoint);
                //添加组件
                AudioSource Source = (AudioSource)AudioSourcePoint.AddComponent(typeof(AudioSource));
                //片段等于clip
                Source.clip = clip;
                // A spatialBlend of 0 plays the clip fully 2D, so its volume does not depend on
                // position.
                Source.spatialBlend = 0;
                Source.reverbZoneMix = 0;
                // Full volume is used here; the music volume setting is not read.
                Source.volume = 1;
                Source.Play();
                //销毁这个 
                Destroy(AudioSourcePoint, clip.length * ((Time.timeScale < 0.01f) ? 0.01f : Time.timeScale));
            }
        }
        #endregion
        public static void KeepGameDataReferences()
        {
            GameData.AddOneGoodsAndExp(1, 2, Vector3.zero, 0, null);
            GameData.AddOneGoodsAndExpNoXianZhi(1, 2, Vector3.zero, 0, null);
            GameData.AdvancedOrderDropTime = 0.534f;
        }

        public static void KeepUiReferences()
        {
            UIMgr.Instance.ShowUI(string.Empty, typeof(int), null);
            UIMgr.Instance.HideUI(string.Empty, null);
            ComUtil.AddGameObjectTo(null, null);
            ComUtil.AvatarID2NPCID(1);
            ComUtil.GetAvatarSpriteByAvatarID(4);
        }

    }
}
