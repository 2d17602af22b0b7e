/*
 * Shows a rewarded Unity Ads video. When the viewer finishes it, the manager records a hint for
 * the current level and then fires showResultEvent. CreateRequest initializes the SDK with the
 * Android game id, and it must run before any zone can report ready.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class UnityAdsMgr : Singleton<UnityAdsMgr>
{
    string gameId;
	/// <summary>
	/// 是否点击继续
	/// </summary>
	public CallBack showResultEvent;


    public void CreateRequest()
    {
        gameId = UtilPath.unityAdsAndroidId;
        Advertisement.Initialize(gameId);
    }

    public void OnClick()
    {
        if (Advertisement.IsReady("rewardedVideo"))
            UnityAdsRewardAd("rewardedVideo");
    }


    public void UnityAdsRewardAd(string zone)
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    /// <summary>
    /// Skipped and Failed grant nothing and do not fire showResultEvent.
    /// </summary>
    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
				Singleton<DataManage>.Instance.SetSelectLevelData(new LevelData(){id = GameController.Instance.CurLevel, hint = true});
				if(showResultEvent!=null)
				    showResultEvent();
				break;
            case ShowResult.Skipped:
                break;
			case ShowResult.Failed:
				break;
        }
    }
}
