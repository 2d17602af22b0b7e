/*
 * Gives one choice entry a one-second timeout that calls NoHandshake on the owning Level_13,
 * unless RemoveTimer cancels it first.
 */
using UnityEngine;

public class Level_13fsPlay : MonoBehaviour
{
    public bool isFan;
    public bool isleft;
    public GameObject mplay;

    Level_13 level;

    public void PlayTimer(Level_13 lv)
    {
        level = lv;

        SetTimeout.add(1.0f, LevelNoHandshake, true);
    }

    void LevelNoHandshake()
    {
        level.NoHandshake(this);
    }

    public void RemoveTimer()
    {
        SetTimeout.remove(LevelNoHandshake);
    }
}
