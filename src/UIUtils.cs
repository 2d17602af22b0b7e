using UnityEngine;

public class UIUtils
{
    /// <summary>
    /// Puts go under parent at its origin, unscaled and unrotated.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent)
    {
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
    }
}
