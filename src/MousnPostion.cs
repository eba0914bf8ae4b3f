/*
 * Registers itself as the static instance in Start and implements pointer up, down, enter, drag
 * and drop handlers with empty bodies. Two public methods call into GameData, UIMgr and ComUtil
 * with fixed arguments.
 */
using DG.Tweening;
using UnityEngine;
using MISS.Game.Helper;
using UnityEngine.EventSystems;

public class MousnPostion : MonoBehaviour,IPointerUpHandler, IPointerDownHandler, IPointerEnterHandler, IDragHandler, IDropHandler
{
    public static MousnPostion instance;
    public Camera MyCamera;
    void Start()
    {
        // instance holds the last of these components to run Start. It stays null until one has
        // run.
        instance = this;
    }


    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {

    }
    public void OnPointerEnter(PointerEventData eventData)
    {

    }
    public void OnDrop(PointerEventData eventData)
    {

    }

    public void KeepGameDataReferences()
    {
        GameData.AddOneGoodsAndExp(1, 2, Vector3.zero, 0, null);
        GameData.AddOneGoodsAndExpNoXianZhi(1, 2, Vector3.zero, 0, null);
        // Besides the two calls above, this sets the static GameData.AdvancedOrderDropTime to
        // 0.534.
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
}
