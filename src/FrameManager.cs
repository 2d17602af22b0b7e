/*
 * Creates, swaps and destroys screen frames under the Canvas object. Opening a frame loads its
 * prefab by name through ResourcesManager, attaches it under this transform as first sibling and
 * calls Init, then destroys the previous frames before calling Open. Level frames also get the
 * shared MenuFrame attached, drive banner and interstitial ads through GoogleMobileAdsMgr, and set
 * GameController's current level from their name. Init sets the CanvasScaler match and a static
 * canvasScale.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FrameManager : MonoBehaviour
{
    static FrameManager instance;
    /// <summary>
    /// Lazily finds the FrameManager on the GameObject named Canvas; OnDestroy clears the cache so
    /// a new scene looks it up again.
    /// </summary>
    public static FrameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("Canvas").GetComponent<FrameManager>();
            }
            return instance;
        }
    }

    private Frame currentFrame;

    /// <summary>
    /// The setter accepts only LevelFrame, so the cast in the getter holds.
    /// </summary>
    public LevelFrame CurrentFrame
    {
        get
        {
            return (LevelFrame)currentFrame;
        }

        set
        {
            currentFrame = value;
        }
    }

    private Frame mainFrame;

    public Frame MainFrame
    {
        get
        {
            return mainFrame;
        }

        set
        {
            mainFrame = value;
        }
    }

    public Canvas canvas;

    public static float canvasScale;

    public static int pixelWidth;
    public static int pixelHeight;
      

    public void Init()
    {      
        Vector2 screenSize = GetComponent<CanvasScaler>().referenceResolution;
        // Compares screen aspect (height/width) with the reference resolution's: taller screens
        // match width (0), others height (1), and canvasScale is the ratio along the matched axis.
        // Example: reference 1080x1920 (1.78) on a 1080x2400 screen (2.22) matches width,
        // canvasScale = 1080/1080 = 1.
        float screenScale = screenSize.y / screenSize.x;
        float currentScale = Screen.height * 1f / Screen.width;
        GetComponent<CanvasScaler>().matchWidthOrHeight = currentScale > screenScale ? 0 : 1;
        if (currentScale > screenScale)
        {
            canvasScale = Screen.width / screenSize.x;
        }
        else
        {
            canvasScale = Screen.height / screenSize.y;
        }
    }



    private Frame OpenFrameAc(string framePath, bool isLevel, Action finishCallback = null)
    {
        Frame frame = CreateFrame(framePath, isLevel);
        if (frame != null)
        {
            // Old frames are destroyed only after the new one has loaded; a failed load leaves the
            // current screen untouched.
            DestroyCurrentFrame();
            if (frame is LevelFrame)
            {
                CurrentFrame = (LevelFrame)frame;
                GoogleMobileAdsMgr.Instance.BannerViewShow();
                // The interstitial is shown on each level open once 120 seconds of real time have
                // passed since startup.
                if (Time.realtimeSinceStartup > 120)
                {
                    GoogleMobileAdsMgr.Instance.InterstitialAdsShow();
                }
            }
            // MainFrame here is the type, not the property.
            if(!isLevel && frame is MainFrame)
            {
                MainFrame = frame;
                GoogleMobileAdsMgr.Instance.BannerViewHide();
            }

            if (isLevel)
            {
                // The menu is loaded once and afterwards reparented into each new level frame;
                // Unity defers Destroy to the end of the frame, so moving it here takes it out of
                // the old level frame before that frame is removed. A fresh menu gets OnOpen, an
                // existing one Sync.
                if (MenuFrame.Instance == null)
                {
                    GameObject menu = ResourcesManager.Instance.GetGameObject("Frames/MenuFrame", "MenuFrame");
                    if (menu)
                    {
                        UIUtils.AttachAndReset(menu, frame.transform);
                        MenuFrame menuScript = menu.GetComponent<MenuFrame>();
                        menuScript.OnOpen();
                    }
                }
                else
                {
                    UIUtils.AttachAndReset(MenuFrame.Instance.gameObject, frame.transform);
                    MenuFrame.Instance.Sync();
                }
            }          
            // Open runs after the menu is attached, and the callback fires only when a frame was
            // created.
            frame.Open();
            if (finishCallback != null)
            {
                finishCallback();
            }
        }
        // Null when the name is empty or the prefab could not be loaded.
        return frame;
            
    }

    private void DestroyCurrentFrame()
    {
        if (CurrentFrame != null)
        {
            DestroyFrame(CurrentFrame);
        }
        if (MainFrame != null)
        {
            DestroyFrame(MainFrame);
        }
         
    }

    private void DestroyFrame(Frame frame)
    {
        frame.Close();
        // Close runs first so the frame's own cleanup happens, then temporary audio is cleared,
        // the object destroyed and a garbage collection forced.
        AudioManager.Instance.ClearAllTempAudio();
        Destroy(frame.gameObject);
        GC.Collect();        
    }

    private Frame CreateFrame(string frameName, bool isLevel = false)
    {
        if (string.IsNullOrEmpty(frameName))
        {
            return null;
        }
        Frame frame;
        // Level prefabs sit under Frames/Levels/, others under Frames/; e.g. "Level_5" with
        // isLevel resolves to Frames/Levels/Level_5.
        string framePath = (isLevel ? "Levels/": string.Empty) + frameName;
        GameObject frameObject = ResourcesManager.Instance.GetGameObject("Frames/" + framePath, frameName);
        if (frameObject)
        {
            UIUtils.AttachAndReset(frameObject, this.transform);
            frame = frameObject.GetComponent<Frame>();
            frame.Init();
            if(frame is LevelFrame)
            {
                // Sets the level from the object's name before Open runs.
                GameController.Instance.CurLevel = (frame as LevelFrame).GetLevel();
            }
        }
        else
        {
            return null;
        }
        // As first sibling it is drawn beneath the Canvas's other children.
        frame.transform.SetAsFirstSibling();
        return frame;
    }

    public T OpenFrame<T>(bool isLevel = false, Action finishCallback = null) where T : Frame
    {
        T frame = (T)OpenFrameAc(GetFrameType<T>(), isLevel, finishCallback);
        return frame;
    }

    public Frame OpenFrame(string framePath, bool isLevel = false, Action finishCallback = null)
    {
        return OpenFrameAc(framePath, isLevel, finishCallback);
    }

    public T GetFrame<T>() where T : Frame
    { 
        // Searches active children only, GetComponentInChildren's default.
        T frame = GetComponentInChildren<T>();
        return frame;
    }

    public void ResetFrame()
    {
        // Reopens the current level by its GameObject name, which loads a new instance and
        // destroys the running one.
        OpenFrame(CurrentFrame.name, true);
    }

    private string GetFrameType<T>() where T : Frame
    {
        // Uses the type's full name, so frame prefabs must be named after their class.
        return typeof(T).ToString();
    }

    private void OnDestroy()
    {
        instance = null;
    }
}
