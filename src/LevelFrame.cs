/*
 * Base for level screens. Init finds the Back and Mask children and, when Back is wider than 1600,
 * allows panning it between two horizontal stops at 375 and -375. MoveBack animates the pan
 * through CommonAnimation and updates MenuFrame's left and right buttons. OverFrame blocks input,
 * plays the win or lose sound and opens OverNode after a delay. The level number comes from the
 * GameObject name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelFrame : Frame
{
    RectTransform back;

    GameObject mask;

    public GameObject Masks
    {
        get
        {
            return mask;
        }
    }

    [HideInInspector]
    public bool isMove = false;

    /// <summary>
    /// Handed to CommonAnimation as its end action, so it fires when a pan finishes.
    /// </summary>
    public UnityAction moveAction;

    /// <summary>
    /// Stop x positions for Back; index 0 is where Init places it.
    /// </summary>
    [HideInInspector]
    public List<float> moveList = new List<float>();
    [HideInInspector]
    public float moveTime = 0.1f;

    public override void Init()
    {
        base.Init();
        back = transform.Find("Back") as RectTransform;
        mask = transform.Find("Mask").gameObject;

        // A width of exactly 1600 matches neither branch, so isMove keeps its default false.
        if(back.rect.width > 1600)
        {           
            isMove = true;
            moveList.Add(375);
            moveList.Add(-375);
            back.localPosition = new Vector3(moveList[0], back.transform.localPosition.y,0);
        }
        else if(back.rect.width < 1600)
        {
            isMove = false;
        }
        mask.SetActive(false);
    }

    public override void  Open()
    {
        base.Open();
        // Stepping left from the starting stop clamps to index 0, so this only sets the arrow
        // buttons.
        MoveShowHide(true);
        AudioManager.Instance.ResumeAllSound();
    }

    public virtual void UseGoods(string goodsName, GameObject zoneGo)
    {
        
    }

    public void OverFrame(bool pass = true, float time = 1f, bool isCollect = false)
    {
        mask.SetActive(true);
        GameController.Instance.isInput = false;
        AudioManager.Instance.PlayTempSound(pass ? AudioSoundType.Sound_Clear : AudioSoundType.Sound_Lose);

        // OverNode opens after time seconds, passing "cg" for a pass and "sb" otherwise.
        SetTimeout.add(time, () => NodeManager.OpenNode<OverNode>(null, true, true).SetLevel(pass, pass ? "cg" : "sb", isCollect));
       
    }

    public void MoveBack(bool isLeft = false)
    {
        if (!isMove)
        {
            return;
        }
        // The target stop is chosen and the arrows updated before the tween starts.
        int index = MoveShowHide(isLeft);
        CommonAnimation ca = GameTool.GetCom<CommonAnimation>(back.gameObject);
        ca.time = moveTime;
        ca.point = true;
        ca.pointList.Clear();
        ca.pointList.Add(back.transform.localPosition);
        ca.pointList.Add(new Vector3(moveList[index], back.transform.localPosition.y, 0));
        ca.pointEndAction = this.moveAction;
        ca.Play();
    }

    private int MoveShowHide(bool isLeft)
    {
        // Finds the current stop by exact float match of Back's x, steps one left or right and
        // clamps into the list. Example: stops [375, -375], x at 375, isLeft false gives index 1,
        // hiding the right button and showing the left.
        int index = moveList.IndexOf(back.localPosition.x);
        index = isLeft ? --index : ++index;
        if(index <= 0)
        {
            index = 0;
        }
        else if(index >= (moveList.Count - 1) )
        {
            index = moveList.Count - 1;
        }
        MenuFrame.Instance.moveBtnPanel.leftBtn.SetActive(index != 0);
        MenuFrame.Instance.moveBtnPanel.rightBtn.SetActive(index != moveList.Count - 1);

        return index;
    }

    public override void Close()
    {
        base.Close();
        // Init adds the stops again if the frame is reused.
        moveList.Clear();
        SetTimeout.RemoveAll();
    }

    /// <summary>
    /// Parses what follows the first underscore, e.g. "Level_12" gives 12; without an underscore
    /// IndexOf returns -1, so the whole name is parsed.
    /// </summary>
    public int GetLevel()
    {
        string name = gameObject.name;
        int findIndex = name.IndexOf("_") + 1;
        name = name.Substring(findIndex, name.Length - findIndex);
        return int.Parse(name);
    }

}
