/*
 * Base UI frame whose Init hides its GameObject and whose Open and Close show and hide it.
 */
using UnityEngine;

public abstract class Frame : MonoBehaviour
{
    public virtual void Init()
    {
        gameObject.SetActive(false);
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
