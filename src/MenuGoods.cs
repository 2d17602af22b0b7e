/*
 * Marks a dragged goods icon as over a usable target while it touches a 2D collider. The
 * collider's GameObject name must be in the goods' UseTarget list and the goods' IsUse must be
 * set. On a match it sets isTrigger and triggerGo, turns on the animator's "trigger" bool and
 * scales the icon up. MenuGoodsItem reads isTrigger and triggerGo when the drag ends. Init must
 * run before any trigger callback, because the callbacks use data and anim.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuGoods : MonoBehaviour
{
    Animator anim;

    List<string> triggers = new List<string>();

    private GoodsData data;

    public Vector3 initScale;

    public bool isTrigger = false;

    [HideInInspector]
    public GameObject triggerGo;

    public void Init(GoodsData goodsData)
    {
        data = goodsData;

        // AddRange appends, so Clear must run before a re-Init to drop the previous goods' target
        // names.
        triggers.AddRange(data.UseTarget);
        anim = GetComponent<Animator>();
    }

    public void Clear()
    {
        data = null;
        triggerGo = null;
        isTrigger = false;
        triggers.Clear();
        transform.localScale = initScale;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (triggers.Contains(collider.gameObject.name) && data.IsUse)
        {
            isTrigger = true;
            triggerGo = collider.gameObject;
            anim.SetBool("trigger", isTrigger);
            // Example: with initScale (1,1,1) the icon grows to (1.2,1.2,1.2) while over a target.
            transform.localScale = initScale * 1.2f;
        }
    }

    /// <summary>
    /// Any exit clears the match and restores the scale, even when the collider that left is not a
    /// target.
    /// </summary>
    void OnTriggerExit2D(Collider2D collider)
    {
        isTrigger = false;
        triggerGo = null;
        anim.SetBool("trigger", isTrigger);
        transform.localScale = initScale;
    }

    /// <summary>
    /// Stay re-marks the target after an exit from another collider, but it does not restore the
    /// 1.2 scale.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
        if (triggers.Contains(collider.gameObject.name) && data.IsUse)
        {
            isTrigger = true;
            triggerGo = collider.gameObject;
            anim.SetBool("trigger", isTrigger);
        }
    }
}
