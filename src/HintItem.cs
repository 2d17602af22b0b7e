/*
 * Fills one hint row with the sprite named by the hint's TipImg from the hint folder and with the
 * localized text keyed by its numeric Id.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HintItem 是Unity的提示条目脚本。必须挂载在条目资源上
/// </summary>
public class HintItem : MonoBehaviour {

	public Image image;
	public Text text;

	public void Init(LevelHint hint)
	{
		GameTool.SetImageSprite(image, UtilPath.hint + hint.TipImg);
		text.text = LTLocalization.GetText(hint.Id.ToString());
	}
}
