using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs callbacks after a delay in game time, once or repeating. A callback is known by the
/// delegate itself, so remove, contains and resetTime take the same method that add was given.
/// </summary>
public class SetTimeout : MonoBehaviour
{
    class TimeoutItem
    {
        public CallBack callBack;
        public float time;
        public float leftTime;
        public bool once;
    }

    static List<TimeoutItem> itemList = new List<TimeoutItem>();
    static SetTimeout runner;

    public static void add(float time, CallBack callBack, bool once = true)
    {
        if (runner == null)
        {
            itemList.Clear();
            runner = new GameObject("SetTimeout").AddComponent<SetTimeout>();
        }
        itemList.Add(new TimeoutItem() { callBack = callBack, time = time, leftTime = time, once = once });
    }

    public static void remove(CallBack callBack)
    {
        itemList.RemoveAll(p => p.callBack == callBack);
    }

    public static bool contains(CallBack callBack)
    {
        return itemList.Exists(p => p.callBack == callBack);
    }

    /// <summary>
    /// Starts the wait of that callback again from its full time.
    /// </summary>
    public static void resetTime(CallBack callBack)
    {
        foreach (var item in itemList.FindAll(p => p.callBack == callBack))
        {
            item.leftTime = item.time;
        }
    }

    public static void RemoveAll()
    {
        itemList.Clear();
    }

    void Update()
    {
        foreach (var item in itemList.ToArray())
        {
            if (!itemList.Contains(item))
                continue;
            item.leftTime -= Time.deltaTime;
            if (item.leftTime <= 0)
            {
                if (item.once)
                    itemList.Remove(item);
                else
                    item.leftTime += item.time;
                item.callBack();
            }
        }
    }
}
