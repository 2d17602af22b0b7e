/*
 * Preview node that loads the sprite "Goods/" plus the given name. When the lookup returns null,
 * the previous sprite stays.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ShowNode : Node
{
    public Image icon;

    public void SetIcon(string goodsName)
    {
        var sprite = ResourcesManager.Instance.GetSprite("Goods/" + goodsName);
        if (sprite != null)
        {
            icon.sprite = sprite;
            icon.SetNativeSize();
        }
    }

}
