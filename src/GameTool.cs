using System;
using UnityEngine;
using UnityEngine.UI;

public class GameTool
{
    public static void SetImageSprite(Image image, string path, bool nativeSize = false)
    {
        image.sprite = ResourcesManager.Instance.GetSprite(path);
        if (nativeSize)
            image.SetNativeSize();
    }

    /// <summary>
    /// The component of type T on go, added when it has none.
    /// </summary>
    public static T GetCom<T>(GameObject go) where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
            com = go.AddComponent<T>();
        return com;
    }

    public static T StrToEnum<T>(string str)
    {
        return (T)Enum.Parse(typeof(T), str);
    }
}
