/*
 * Node that adds an animator field; CloseNode calls Close(false), and FanRen is empty.
 */
using UnityEngine;

public class BeginNode : Node
{
    public Animator anim;

    public override void Open()
    {
        base.Open();
    }

    public void FanRen() { }

    private void CloseNode()
    {
        Close(false);
    }
}
