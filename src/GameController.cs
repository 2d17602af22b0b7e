/*
 * Sets the frame rate, picks a language code and opens the first frame at startup. It also spawns
 * click effects over UI tagged "Effects", and opens external store pages and the hint dialog for
 * the current level. Awake registers Instance and initializes FrameManager before Start opens
 * MainFrame, and scripts that read Instance or gameLanguage during their own Open rely on that
 * order. gameLanguage is set once in Start to "jp", "ch" or "en", and MainFrame and
 * MainSelectPanel branch on these exact strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameController to run Awake; a later instance leaves it unchanged.
    /// </summary>
    public static GameController Instance = null;


    public Camera mainCamera;

    /// <summary>
    /// Level id of the level being played; it is matched against LevelData.id and
    /// GoodsData.CurLevel to find the level's hint flag and goods.
    /// </summary>
    public int CurLevel
    {
        get;
        set;
    }

    public string gameLanguage;
    
 

    public List<string> iosID;
    /// <summary>
    /// Store page suffixes, indexed by the numeric name of the button clicked in OtherGame.
    /// </summary>
    public List<string> androidName;

    /// <summary>
    /// When false, Update creates no click effects.
    /// </summary>
    public bool isInput = true;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
        Application.targetFrameRate = 60;
        Application.runInBackground = true;

        // Runs in Awake so the frame manager is ready before Start opens the main frame.
        FrameManager.Instance.Init();
    }

    // Use this for initialization
    void Start ()
    {
        // All three Chinese variants map to "ch" and Japanese maps to "jp"; every other language,
        // Korean included, falls to "en".
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Japanese:
                gameLanguage = "jp";
                break;
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseTraditional:
                gameLanguage = "ch";
                break;
            default:
                gameLanguage = "en";
                break;
        }
        Input.multiTouchEnabled = false;
        Singleton<UnityAdsMgr>.Instance.CreateRequest();
        FrameManager.Instance.OpenFrame<MainFrame>(false);
        Debug.Log(UtilPath.ConfigFolderPath);
	}
	
    void Update()
    {
        // Only the frame in which the left button or first touch goes down counts, and only while
        // isInput is true.
        if (Input.GetMouseButtonDown(0) && isInput)
        {
            string tag = InputUtils.PointerUITag();

            Vector2 pos;
            // Converts the screen point into the canvas's local space through mainCamera; if it
            // can't be mapped, no effect is created.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)FrameManager.Instance.canvas.transform, Input.mousePosition, Instance.mainCamera, out pos))
            {
                if (tag == "Effects")
                    Singleton<ClickEffectsManager>.Instance.Create(pos);
            }
        }
    }

    public void OtherGame(GameObject go)
    {
        // The button's name must parse as an integer and be a valid index into androidName; e.g. a
        // button named "2" opens androidOtherURL plus androidName[2].
        var index = int.Parse(go.name);
        Application.OpenURL(UtilPath.androidOtherURL + androidName[index]);
    }

    public void MoreGame()
    {
        Application.OpenURL(UtilPath.androidMoreURL); 
    }

    public void DianZan()
    {
        Application.OpenURL(UtilPath.androidFavoURL); 
	}



    public void OpenTiShi()
    {
        // Chooses the dialog by the current level's hint flag: "HintNode" when true, "TiShiNode"
        // otherwise.
        var levelData = Singleton<DataManage>.Instance.levelDataList.Find(p => p.id == CurLevel);
        if (levelData.hint)
        {
            NodeManager.OpenNode("HintNode", true);
        }
        else
        {
            NodeManager.OpenNode("TiShiNode", true);
        }
    }
}
