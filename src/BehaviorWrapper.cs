/*
 * Base MonoBehaviour offering empty, overridable Init, Open and Close hooks.
 */
using UnityEngine;

public abstract class BehaviorWrapper : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void Open()
    {
    }

    public virtual void Close()
    {
    }
}
