/*
 * Spawns moving objects: Open schedules TouShi one second later through SetTimeout, and each run
 * places a MoveMap at a random x. Inactive entries in moveMaps are reused as a pool, and a new
 * clone is added only when every entry is active. StopTouShi, which also runs on Close, removes
 * the scheduled call and stops and hides every entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level_18 : LevelFrame
{
    public override void Init()
    {
        base.Init();

        mzPlay.Init();
        mzPlay.lv18 = this;

        gz_ssAnim.pointEndAction = gzAnim.PlayAnim;

        gzAnim.onEndPlayEvent = delegate ()
        {
            OverFrame(false, 1);
        };
    }

    public override void Open()
    {
        base.Open();

        SetTimeout.add(1f, TouShi, false);
    }

    void TouShi()
    {
        // Unity's integer Random.Range excludes the maximum, so x falls between -240 and 239; y
        // keeps the entry's own start height.
        int rand_x = UnityEngine.Random.Range(-240, 240);

        MoveMap move = moveMaps.Find((p) => {
            return !p.gameObject.activeSelf;
        });

        if (move != null)
        {
            move.loop = false;
            move.isPlaying = true;
            move.StartPos = new Vector3(rand_x, move.StartPos.y);

            // Hiding the entry at the end returns it to the pool that the Find above searches.
            move.endCallBack = delegate()
            {
                move.gameObject.SetActive(false);
            };

            move.ResetPos(move.StartPos);

            move.gameObject.SetActive(true);
        }
        else
        {
            int rand_index = UnityEngine.Random.Range(0, moveMaps.Count);
            // The clone copies a random entry, possibly an active one, but its loop flag, playing
            // state and start position are overwritten below.
            move = GameObject.Instantiate(moveMaps[rand_index], foodsGrid);

            move.loop = false;
            move.isPlaying = true;
            move.StartPos = new Vector3(rand_x, move.StartPos.y);

            move.endCallBack = delegate ()
            {
                move.gameObject.SetActive(false);
            };

            move.ResetPos(move.StartPos);
            move.gameObject.SetActive(true);

            moveMaps.Add(move);
        }
    }

    public void StopTouShi()
    {
        SetTimeout.remove(TouShi);

        foreach(MoveMap move in moveMaps)
        {
            move.isPlaying = false;
            move.gameObject.SetActive(false);
        }
    }

    public override void Close()
    {
        base.Close();
        StopTouShi();
    }

    public Level_18mzPlay mzPlay;

    public CommonAnimation gz_ssAnim;

    public MyAnimEvent gzAnim;

    public Transform foodsGrid;
    public List<MoveMap> moveMaps;
}
