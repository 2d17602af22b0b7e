/*
 * One clickable level tile in the selection panel. Init binds it to a LevelData and its panel,
 * locks and greys it if its id is above DataManage.GetCurLevel(), shows pass markers from isPass
 * and renames the GameObject to the level id. A click on an unlocked tile sets the panel's
 * CurLevelItem, which selects it or, on a second click, opens the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainSelectLevelItem : MonoBehaviour, IPointerClickHandler
{
    public GameObject select;
    public GameObject pass;
    public GameObject pass_se;
    private LevelData levelData;
    private MainSelectPanel panel;
    /// <summary>
    /// Only SetState changes this, and only to false, so once locked a tile stays locked even when
    /// Init runs again.
    /// </summary>
    private bool isOn = true;

    public LevelData LevelData { get { return levelData; } }

    public void Init(LevelData level, MainSelectPanel panel)
    {
        this.panel = panel;
        levelData = level;
        SetState();
        SelectItem(false);
		pass.SetActive (levelData.isPass);
		pass_se.SetActive (levelData.isPass);
        name = levelData.id.ToString();
    }

    void SetState()
    {
        // e.g. with current level 3, tile 4 turns grey and ignores clicks while tile 3 stays
        // active.
        if (levelData.id > Singleton<DataManage>.Instance.GetCurLevel())
        {
            isOn = false;
            gameObject.GetComponent<Image>().color = Color.grey;
        }
    }

    public void SelectItem(bool isOn)
    {
        select.SetActive(isOn);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isOn)
            panel.CurLevelItem = this;
    }
}
