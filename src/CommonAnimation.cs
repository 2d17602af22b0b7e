using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Tweens its object over time seconds: along pointList (local positions) when point is set, from
/// sizeFrom to sizeTo scale when size is set, from alphaFrom to alphaTo when alpha is set. Each end
/// action runs when the tween arrives; Pause stops it without them. With playOnShow it plays each time
/// its object is shown.
/// </summary>
public class CommonAnimation : MonoBehaviour
{
    public float time = 1;

    public bool point;
    public List<Vector3> pointList = new List<Vector3>();
    public UnityAction pointEndAction;

    public bool size;
    public Vector3 sizeFrom = Vector3.zero;
    public Vector3 sizeTo = Vector3.one;
    public UnityAction sizeEndAction;

    public bool alpha;
    public float alphaFrom = 0;
    public float alphaTo = 1;
    public UnityAction alphaEndAction;

    public bool playOnShow;

    float playTime;
    bool isPlaying;

    public void Play()
    {
        playTime = 0;
        isPlaying = true;
        SetValue(0);
    }

    public void Pause()
    {
        isPlaying = false;
    }

    void OnEnable()
    {
        if (playOnShow)
            Play();
    }

    void Update()
    {
        if (!isPlaying)
            return;
        playTime += Time.deltaTime;
        float t = time > 0 ? playTime / time : 1;
        SetValue(t);
        if (t >= 1)
        {
            isPlaying = false;
            if (point && pointEndAction != null)
                pointEndAction();
            if (size && sizeEndAction != null)
                sizeEndAction();
            if (alpha && alphaEndAction != null)
                alphaEndAction();
        }
    }

    void SetValue(float t)
    {
        t = Mathf.Clamp01(t);
        if (point && pointList.Count > 0)
            transform.localPosition = PointAt(t);
        if (size)
            transform.localScale = Vector3.Lerp(sizeFrom, sizeTo, t);
        if (alpha)
        {
            float a = alphaFrom + (alphaTo - alphaFrom) * t;
            CanvasGroup group = GetComponent<CanvasGroup>();
            Graphic graphic = GetComponent<Graphic>();
            if (group != null)
                group.alpha = a;
            else if (graphic != null)
                graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, a);
        }
    }

    /// <summary>
    /// The point at fraction t of the path's whole length.
    /// </summary>
    Vector3 PointAt(float t)
    {
        float length = 0;
        for (int i = 1; i < pointList.Count; i++)
            length += Distance(pointList[i - 1], pointList[i]);
        float left = t * length;
        for (int i = 1; i < pointList.Count; i++)
        {
            float part = Distance(pointList[i - 1], pointList[i]);
            if (left <= part && part > 0)
                return Vector3.Lerp(pointList[i - 1], pointList[i], left / part);
            left -= part;
        }
        return pointList[pointList.Count - 1];
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}
