using UnityEngine;

/// <summary>
/// Shows the click effect at a point of the canvas; it goes when its animation ends.
/// </summary>
public class ClickEffectsManager : Singleton<ClickEffectsManager>
{
    public void Create(Vector2 pos)
    {
        GameObject effect = ResourcesManager.Instance.GetGameObject("Effects/ClickEffect", "ClickEffect");
        UIUtils.AttachAndReset(effect, FrameManager.Instance.canvas.transform);
        effect.transform.localPosition = pos;
        CommonAnimation anim = effect.GetComponent<CommonAnimation>();
        anim.sizeEndAction = () => { Object.Destroy(effect); };
        anim.Play();
    }
}
