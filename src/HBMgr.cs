/*
 * Singleton that gates reward windows and keeps persisted flags. Each flag setter writes to
 * LocalSave at once, and Init reads all four back and asks HBSDKMgr for feature switches. Update
 * runs two timers: a 20-second cooldown that starts after a non-forced or forced window opens, and
 * a 0.5-second click throttle. A caller's callback is held in successAction until GetHBResult runs
 * it once and clears it.
 */
using UnityEngine;

public class HBMgr:SingletonMonoBehavior<HBMgr>
{

    bool hbADReady = true;
    float curADReadyTime = 0f;
    float maxADReadyTime = 20f;


    string HBREDEEM_CLICK_TUTORIAL = "HBReddemClick";
    string HBREDEEM_TUTORIAL = "HBReddem";


    System.Action<bool> successAction;

    public bool HBRedeemClick
    {
        get
        {
            return m_hbReddemClick;
        }
        set
        {
            m_hbReddemClick = value;
            LocalSave.SetBool(HBREDEEM_CLICK_TUTORIAL, value);

        }
    }

    public bool HBRedeem
    {
        get
        {
            return m_hbReddem;
        }
        set
        {
            m_hbReddem = value;
            LocalSave.SetBool(HBREDEEM_TUTORIAL, value);
        }
    }
    private bool m_hbReddemClick = false;
    private bool m_hbReddem = false;

    const string HBDAILY_TOURIAL_KEY = "HBDailyTourial";
    public bool HBDailyTourial
    {
        get { return m_HBDailyTourial; }
        set
        {
            m_HBDailyTourial = value;
            LocalSave.SetBool(HBDAILY_TOURIAL_KEY, value);
            // Only setting the flag to true broadcasts ShowHBTask. Setting it to false just saves
            // it.
            if (m_HBDailyTourial)
            {
                Send.SendMsg(SendType.ShowHBTask);
            }
        }
    }
    private bool m_HBDailyTourial = false;

    const string HBTASK_TOTURIAL_KEY = "HBTaskToturial";
    public bool HBTaskToturial
    {
        get { return m_HBTaskToturial; }
        set
        {
            m_HBTaskToturial = value;
            LocalSave.SetBool(HBTASK_TOTURIAL_KEY, value);
        }
    }
    private bool m_HBTaskToturial = false;

    public bool HBDotTip = false;
        

    public bool canRefreshRecord = true;

    public bool ShowHBDailyBtn = false;

    public bool isTaskOpen = false;

    public bool isRankingOpen = false;

    public void Init()
    {
        // Loads the saved flags straight into the backing fields, so no setter side effects or
        // extra saves happen at startup.
        m_hbReddemClick = LocalSave.GetBool(HBREDEEM_CLICK_TUTORIAL);
        m_hbReddem = LocalSave.GetBool(HBREDEEM_TUTORIAL);
        m_HBDailyTourial = LocalSave.GetBool(HBDAILY_TOURIAL_KEY);
        m_HBTaskToturial = LocalSave.GetBool(HBTASK_TOTURIAL_KEY);
        ShowHBDailyBtn = Singleton<HBSDKMgr>.Instance.IsBonusShow();
        isTaskOpen = Singleton<HBSDKMgr>.Instance.isTaskOpen();
        isRankingOpen = Singleton<HBSDKMgr>.Instance.isRankingOpen();
        RefreshDotTip();
    }

    void Start()
    {
        // Runs this manager's Init first and only then HBSDKMgr.Init.
        Init();
        Singleton<HBSDKMgr>.Instance.Init();
    }

    void Update()
    {
        if (!hbADReady)
        {
            curADReadyTime += Time.deltaTime;
            // For example, after an ad opens, roughly 20 seconds of summed frame time pass before
            // hbADReady turns true again and the timer restarts from zero.
            if(curADReadyTime >= maxADReadyTime)
            {
                curADReadyTime = 0f;
                hbADReady = true;
            }
        }
        if(curClickTime > 0f)
        {
            curClickTime -= Time.deltaTime;
        }
    }

    public bool IsHBInterADReady()
    {
        return hbADReady;
    }

    //=================public================
    public void ShowHBInterAD(int rewardID ,bool force = false, System.Action<bool> _action = null)
    {
        // force only skips the cooldown. The config checks below still apply.
        if (!hbADReady && !force)
            return;
        // The callback is replaced before the config checks, even when no window opens.
        successAction = _action;
        HBConfig config = Singleton<HBSDKMgr>.Instance.GetHBConfig(rewardID);
        // A missing config or a value of zero or less opens nothing and leaves the cooldown
        // untouched.
        if (config == null || config.value <= 0)
            return;
        hbADReady = false;
        curADReadyTime = 0f;
        BaseWindowWrapper<HBRewardWindow>.Instance.ShowWindow(config);
    }

    float coolDownTime = 0.5f;
    float curClickTime = 0f;
    public void CountClick(Vector3 clickPos, bool isAc = false)
    {
        // Throttles clicks. A click inside 0.5 seconds of the last counted one is ignored
        // entirely.
        if(curClickTime <= 0f)
        {
            curClickTime = coolDownTime;
            // Not forced, so during the 20-second ad cooldown this does nothing, but the reward
            // below can still be granted.
            ShowHBInterAD(HBSDKMgr.REWARD_ID_CLICKUI);
            if (isAc)
            {
                // Asks for the reward of the map id plus one. A reward of zero or less spawns no
                // effect and changes no count.
                int reward = Singleton<HBSDKMgr>.Instance.GetClickReward(Singleton<MapMgr>.Instance.CurrentMapId + 1);
                if(reward > 0)
                {
                    // Takes a pooled effect and parents it to the modal canvas so it draws over
                    // the UI before playing at the click position.
                    GameObject item = Singleton<ObjectPool>.Instance.Get("HB", "FxHB", false);
                    item.transform.SetParent(UIRootTwoD.Instance.modalCanvas.transform);
                    item.GetComponent<FXHBProxy>().Show(clickPos, reward);
                    Singleton<HBSDKMgr>.Instance.ChangeCurHBCount(reward);
                }
            }
        }        
    }



    /// <summary>
    /// Unlike ShowHBInterAD, this has no cooldown or config value check and does not start the
    /// cooldown.
    /// </summary>
    public void ShowWindow(HBConfig config, System.Action<bool> _action = null)
    {
        successAction = _action;
        BaseWindowWrapper<HBRewardWindow>.Instance.ShowWindow(config);
    }

    public void ShowTouchHB(HBConfig config, float disableTime = 15f)
    {
        Vector3 v = BaseWindowWrapper<MainWindow>.Instance.transform.position;
        Send.SendMsg(SendType.SetFlyHBTarget, config, 1, v, false, 1,false, disableTime);
    }

    public void GetHBResult(bool success)
    {
        // Clearing after the call means each stored callback fires at most once.
        successAction?.Invoke(success);
        successAction = null;
    }

    public void RefreshDotTip()
    {
        HBDotTip = Singleton<HBSDKMgr>.Instance.IsWithdrawRedotShow();
    }
}
