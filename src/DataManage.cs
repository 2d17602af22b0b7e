/*
 * Loads the tip, goods and level tables from JSON resources at Init and keeps level progress in
 * files under UtilPath. Level state is read from a writable copy that is seeded from the bundled
 * Level resource on first run, and every change rewrites the whole list. The unlocked level is a
 * stored base value plus the count of passed levels.
 */
using UnityEngine;
using Unity.Advertisement.IosSupport;
using UnityEngine.Advertisements;
using LitJson;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class DataManage : Singleton<DataManage>
{
    public List<LevelData> levelDataList = new List<LevelData>();
    public List<LevelHint> levelHintList = new List<LevelHint>();
    public List<GoodsData> goodsDataList = new List<GoodsData>();

    /// <summary>
    /// Every loader reads its table through ResourcesManager, so that manager must be usable before
    /// this runs.
    /// </summary>
    public void Init()
    {     
        GetLevelHint();
        GetGoodsData();
        GetSelectLevelData();

    }

    public void SetCurLevel(int level)
    {
        int curLevel = GetCurLevel();
        // Compares against GetCurLevel, which already includes passed levels: with base 3 and two
        // levels passed, SetCurLevel(4) returns without writing.
        if(curLevel > level)
        {
            return;
        }
        // Writes a one-field object with the level as a string, e.g. {"level":"7"}, which
        // GetCurLevel turns back into a number with int.Parse.
        StringBuilder sb = new StringBuilder("{");
        sb.Append("\"level\":\"" + level + "\"}");
        MiscUtils.CreateTextFile(UtilPath.setConfigPath, sb.ToString());
    }

    public int GetCurLevel()
    {
        // Defaults to 3 when there is no settings file; the passed-level count is added either
        // way.
        int level = 3;
        if (File.Exists(UtilPath.setConfigPath))
        {
            string json = File.ReadAllText(UtilPath.setConfigPath);
            JsonData jdSet = JsonMapper.ToObject(json);
            if (jdSet != null)
            {
                level = int.Parse(jdSet.TryGetString("level"));
            }
        }
        List<LevelData> levelList = levelDataList.FindAll(p => p.isPass == true);
        level += levelList.Count;

        return level;
    }

    public void SetSelectLevelData(LevelData select)
    {
        LevelData levelData = levelDataList.Find(p => p.id == select.id);
        // Flags are merged with OR, so a level once passed or hinted stays that way.
        levelData.isPass = levelData.isPass || select.isPass;
        levelData.hint = levelData.hint || select.hint;
        // The full list is serialized and overwrites the level config file on each call.
        JsonData jsonData = JsonMapper.ToJson(levelDataList);
        MiscUtils.CreateTextFile(UtilPath.levelConfigPath, jsonData.ToString());

        // Refreshes the menu's hint image only when a MenuFrame instance exists.
        if (MenuFrame.Instance != null)
        {
            MenuFrame.Instance.SetTiShiImage();
        }

    }

    private void GetSelectLevelData()
    {
        string json = ResourcesManager.Instance.GetJson("Level");
        // First run copies the bundled Level JSON to the writable path so later saves have a file
        // to overwrite; after that the saved copy is used instead of the bundle.
        if (!File.Exists(UtilPath.levelConfigPath))
        {
            MiscUtils.CreateTextFile(UtilPath.levelConfigPath, json);
            levelDataList = JsonMapper.ToObject<List<LevelData>>(json);
        }
        else
        {
            string readJson = File.ReadAllText(UtilPath.levelConfigPath);
            levelDataList = JsonMapper.ToObject<List<LevelData>>(readJson);
        }
    }

    private void GetLevelHint()
    {
        string json = ResourcesManager.Instance.GetJson("Tip");
        // An empty resource string leaves the list empty.
        if (json != string.Empty)
        {
            levelHintList = JsonMapper.ToObject<List<LevelHint>>(json);
        }
    }

    private void GetGoodsData()
    {
        string json = ResourcesManager.Instance.GetJson("Goods");
        if (json != string.Empty)
        {
            goodsDataList = JsonMapper.ToObject<List<GoodsData>>(json);
        }
    }



}

public class LevelHint
{
    public int Id;
    public int Level;
    public string TipImg;
    public bool UnLock;
}

/// <summary>
/// Serialized by LitJson both from the bundled resource and into the saved level file, so the field
/// names are the JSON keys.
/// </summary>
public class LevelData
{
    public int id;
    public bool isPass;
    public bool hint;
}

public class GoodsData
{
    public int CurLevel;
    public string IconID;
    public bool IsUse;
    public string[] UseTarget;
    public bool IsShow;
    public string ShowUrl;
    public bool IsCanCombine;
    public string ComposeID;
    public string CombineItemID;
    public string Sound;

}
