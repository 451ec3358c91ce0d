/*
 * Bridges the game to an Android Java library by making static calls through a new
 * AndroidJavaClass each time, and turns the JSON strings it returns into C# objects. Outgoing
 * requests for ads, rewards, withdrawals and records return nothing. Their results arrive through
 * the public callback methods, which parse the JSON with ReadJson and then either invoke a stored
 * action or broadcast a Send message. Only one pending ad success/fail pair and one reward action
 * are kept, and each new request replaces the previous ones. Init loads the bean count, withdraw
 * configs and announcements and requests the withdraw record. ReadJson fills public fields by
 * matching JSON key names, and it handles only float, bool, int and string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


public class HBSDKMgr : Singleton<HBSDKMgr>
{
    static public string hbDailyPage = "com.xstone.android.sdk.DailyBonusActivity";

    /// <summary>
    /// 红包类型
    /// </summary>
    public static int REWARD_ID_AIRDROP = 1, REWARD_ID_UPLEFTER = 2, REWARD_ID_UPRIGHTER = 3, REWARD_ID_DRAGON = 4, REWARD_ID_PROPS = 5,
        REWARD_ID_CLICKUI = 6, REWARD_ID_LEVEL = 7, REWARD_ID_FLOAT = 8, REWARD_ID_CAR = 9, REWARD_ID_LUCK = 10;

    /// <summary>
    /// Java class names passed to AndroidJavaClass. Ads, core events, and reward/bean calls each go
    /// to a different class.
    /// </summary>
    private string AD_Class = "com.xstone.android.xsbusi.XSAdSdk";
    private string Base_Class = "com.xstone.android.xsbusi.XSSdk";
    private string Save_Class = "com.xstone.android.xsbusi.Storage";
    private string HB_Class = "com.xstone.android.xsbusi.XSBusiSdk";

    private AndroidJavaObject _ajc;

    //奖励回调
    private Action<HBGetResult> hbResultAction;

    /// <summary>
    /// Rebuilt by GetWithDrawConfigList and WithDraw_Record, both of which clear it first.
    /// </summary>
    public List<HBWithDrawConfig> withDrawList = new List<HBWithDrawConfig>();
    public List<HBWithDrawRecordData> recordList = new List<HBWithDrawRecordData>();

    /// <summary>
    /// Filled only by RefreshAnnouncement, which clears it first.
    /// </summary>
    public List<string> AnnouncementList = new List<string>();

    #region 广告

    /// <summary>
    /// Only the action string decides the outcome: "ad_error" and "ad_cd" call the fail action,
    /// "ad_play" and "ad_over" call the success action, and any other action does nothing. The
    /// stored actions are not cleared, so each later matching callback invokes them again.
    /// </summary>
    public void ADCallback(string action, string json)
    {
        HBADConfig config = new HBADConfig();
        ReadJson(config, json);
        switch (action)
        {
            case "ad_error":
                ADPlayFail();
                break;
            case "ad_cd":
                ADPlayFail();
                break;
            case "ad_play":
                ADPlaySuccess();
                break;
            case "ad_over":
                ADPlaySuccess();
                break;
        }
    }

    /// <summary>
    /// Hold only the most recent ShowAd request's actions. A null fail action makes ADPlayFail a
    /// no-op.
    /// </summary>
    private System.Action adSuccessAction;
    private System.Action adFailAction;
    
    public void ShowAd(string adId, System.Action _successAction, System.Action _failAction = null)
    {
        //显示广告
        adSuccessAction = _successAction;
        adFailAction = _failAction;

        // adId fills both ad_id and ad_source, so adId "x" yields
        // {'ad_id':'x','ad_type':'reward_video','ad_source':'x'} with single-quoted keys and
        // values.
        string vedioConfig = string.Format("'ad_id':'{0}','ad_type':'reward_video','ad_source':'{1}'", adId, adId);
        vedioConfig = "{" + vedioConfig + "}";
        AndroidJavaClass job = new AndroidJavaClass(AD_Class);
        if (job != null)
        {
            job.CallStatic("showAd", vedioConfig);
        }
        // The ShowAD event is sent after the ad request, whatever the outcome of the ad.
        SendEvent("ShowAD", "{'source':'" + adId + "'}");
    }

    public void ADPlaySuccess()
    {
        adSuccessAction?.Invoke();
    }

    public void ADPlayFail()
    {
        adFailAction?.Invoke();
    }

    /// <summary>
    /// The ShowBanner event is sent before the banner call, carrying only the source.
    /// </summary>
    public void ShowBanner(int source, int mode)
    {
        SendEvent("ShowBanner", "{'source':'" + source + "'}");
        AndroidJavaClass job = new AndroidJavaClass(AD_Class);
        if (job != null)
        {
            job.CallStatic("onGameWindowShow", source, mode);
        }
    }

    public void HideBanner(int source, int mode)
    {
        AndroidJavaClass job = new AndroidJavaClass(AD_Class);
        if (job != null)
        {
            job.CallStatic("onGameWindowClose", source, mode);
        }
    }

    /// <summary>
    /// Calls the one-argument onGameWindowClose, whereas HideBanner passes both source and mode.
    /// </summary>
    public void OnGameWindowClose(int source)
    {
        AndroidJavaClass job = new AndroidJavaClass(AD_Class);
        if (job != null)
        {
            job.CallStatic("onGameWindowClose", source);
        }
    }

    public void GameLoadOver()
    {
        //游戏加载结束
        AndroidJavaClass job = new AndroidJavaClass(AD_Class);
        if (job != null)
        {
            job.CallStatic("onGameLoadOver");
        }
    }

    #endregion

    /// <summary>
    /// 必要的上报事件
    /// 除此之外还有道具的上报
    /// </summary>
    public void SendReward(int rewardID, string eventStr)
    {
        // For example, rewardID 8 gives the payload {'source':'8'}.
        string rewardEvent = "{'source':'" + rewardID + "'}";
        SendEvent(eventStr, rewardEvent);
    }

    #region 玩家资料

    /// <summary>
    /// When the SDK returns an empty string, ReadJson returns early and every field of the result
    /// stays null.
    /// </summary>
    public BindUserInfo BindUserInfo(string userId)
    {
        BindUserInfo bindInfo = new BindUserInfo();
        string json = GetUserInfoJson(userId);
        ReadJson(bindInfo, json);

        return bindInfo;
    }

    private string GetUserInfoJson(string userId)
    {
        string json = "";
        AndroidJavaClass job = new AndroidJavaClass(Base_Class);
        if (job != null)
        {
            json = job.CallStatic<string>("bindUserInfo", userId);
        }

        return json;
    }

    #endregion

    #region 基础SDK

    /// <summary>
    /// An empty or null jsonData selects the one-argument onEvent overload. Otherwise the payload
    /// is passed as a second argument.
    /// </summary>
    public void SendEvent(string eventId, string jsonData = "")
    {
        AndroidJavaClass job = new AndroidJavaClass(Base_Class);
        if (job != null)
        {
            if (string.IsNullOrEmpty(jsonData))
                job.CallStatic("onEvent", eventId);
            else
                job.CallStatic("onEvent", eventId, jsonData);
        }
    }

    public void StartLocalPage(string pageName)
    {
        AndroidJavaClass job = new AndroidJavaClass(Base_Class);
        if (job != null)
        {
            job.CallStatic("startLocalPage", pageName);
        }
    }
    
    #endregion

    /// <summary>
    /// 目前的红包总数
    /// </summary>
    int totalHBCount = 0;
    /// <summary>
    /// 看完红包名额提醒后的数量
    /// </summary>
    public int curHBCount = 0;
    /// <summary>
    /// Reads the bean count first so that curHBCount starts equal to the total. It then reloads the
    /// withdraw list, requests records (their reply arrives in WithDraw_Record) and reloads
    /// announcements.
    /// </summary>
    public void Init()
    {
        totalHBCount = GetBeansAmount();
        curHBCount = totalHBCount;

        GetWithDrawConfigList();

        GetWithdrawRecord();

        RefreshAnnouncement();

        InitMsg();
    }

    public void Clear()
    {
        ClearMsg();
    }

    private void InitMsg()
    {
    }

    private void ClearMsg()
    {

    }

    /// <summary>
    /// Discards any pending offset, resets the shown count to the SDK total and notifies listeners
    /// through HBBeansChange.
    /// </summary>
    public void RefreshCurHBCount()
    {
        totalHBCount = GetBeansAmount();
        curHBCount = totalHBCount;
        
        Send.SendMsg(SendType.HBBeansChange);

    }

    /// <summary>
    /// Re-reads the total, then adds the delta and clamps the result to 0..total. For example, with
    /// total 100 and current 95, +10 gives 100, and -200 gives 0.
    /// </summary>
    public void ChangeCurHBCount(int value)
    {
        totalHBCount = GetBeansAmount();
        curHBCount += value;
        curHBCount = Mathf.Clamp(curHBCount, 0, totalHBCount);

        Send.SendMsg(SendType.HBBeansChange);
    }

    public void reportLevel(int level)
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("reportLevel", level);
        }
    }

    /// <summary>
    /// Updates only totalHBCount. curHBCount keeps its value until RefreshCurHBCount,
    /// ChangeCurHBCount or WithDraw(string) runs.
    /// </summary>
    public void HBBeansAddCallback(string json)
    {
        HBChange info = new HBChange();
        ReadJson(info, json);


        totalHBCount = GetBeansAmount();
    }

    /// <summary>
    /// The stored action runs first, for both success and failure. A non-zero code then shows msg
    /// as a tip, while code 0 reports success to HBMgr. The action is kept, so it also receives any
    /// later results.
    /// </summary>
    public void HBGetResultCallback(string json)
    {
        HBGetResult info = new HBGetResult();
        ReadJson(info, json);
        hbResultAction?.Invoke(info);
        if (info.code != 0)
        {
            BaseWindowWrapper<MsgTipWindow>.Instance.ShowTip(info.msg);
        }
        else
        {
            SingletonMonoBehavior<HBMgr>.Instance.GetHBResult(true);
        }

    }

    /// <summary>
    /// An empty reply shows nothing. Otherwise the parsed config is handed to HBMgr together with
    /// the value 15f.
    /// </summary>
    public void LvRewardCallback(string json)
    {
        if (string.IsNullOrEmpty(json))
            return;
        HBConfig config = new HBConfig();
        ReadJson(config, json);
        
        SingletonMonoBehavior<HBMgr>.Instance.ShowTouchHB(config, 15f);

    }

    /// <summary>
    /// Handles a withdraw reply in this order: reload the config list, broadcast the parsed result,
    /// request fresh records, then reset the counts. ChangeCurHBCount(0) re-reads the total, clamps
    /// and sends HBBeansChange.
    /// </summary>
    public void WithDraw(string json)
    {
        HBWithDrawResult info = new HBWithDrawResult();
        ReadJson(info, json);

        GetWithDrawConfigList();

        Send.SendMsg(SendType.HBWithDraw, info);

        GetWithdrawRecord();

        //刷新红包数量
        totalHBCount = GetBeansAmount();
        curHBCount = totalHBCount;
        ChangeCurHBCount(0);
    }

    public void WithDraw_Record(string _json)
    {
        // Cleared before parsing, so a reply with empty data leaves the list empty while
        // HBWithDrawRecord is still broadcast.
        recordList.Clear();
        Debug.Log("【WithDrawRecord】:" + _json);
        HBWithDrawRecord recordInfo = new HBWithDrawRecord();
        ReadJson(recordInfo, _json);
        if (!string.IsNullOrEmpty(recordInfo.data))
        {
            // data must hold a JSON array string. Each element is parsed into its own
            // HBWithDrawRecordData.
            JArray arr = JsonConvert.DeserializeObject(recordInfo.data) as JArray;
            foreach (var jobj in arr)
            {
                HBWithDrawRecordData data = new HBWithDrawRecordData();
                string _dataJson = jobj.ToString();
                ReadJson(data, _dataJson);
                recordList.Add(data);
            }
        }
        Send.SendMsg(SendType.HBWithDrawRecord);
    }

    public void WXBindCallBack(string _json)
    {
        WXBindInfo info = new WXBindInfo();
        // Preset to 1 so that a reply without a code field, or an empty reply, keeps 1 and does
        // not read as code 0.
        info.code = 1;
        ReadJson(info, _json);
        Send.SendMsg(SendType.WXBindMsg, info);
    }

    public void Totast(string _json)
    {
        ToastMsg msgData = new ToastMsg();
        ReadJson(msgData, _json);
        BaseWindowWrapper<MsgTipWindow>.Instance.ShowTip(msgData.msg);

    }

    /// <summary>
    /// Queries the SDK live on every call. Nothing is cached here.
    /// </summary>
    public int GetBeansAmount()
    {
        int amount = 0;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            amount = job.CallStatic<int>("getBeansAmount");
        }

        return amount;
    }

    /// <summary>
    /// An empty reply leaves the config at its defaults, so callers such as HBDropCtrl check
    /// configId before using it.
    /// </summary>
    public HBConfig GetHBConfig(int rewardID)
    {
        HBConfig config = new HBConfig();
        string configJson = GetHBConfigJson(rewardID);
        Debug.Log("【HBConfig】 : " + configJson);
        ReadJson(config, configJson);

        return config;
    }

    /// <summary>
    /// 获取红包配置
    /// </summary>
    private string GetHBConfigJson(int rewardID)
    {
        string json = "";
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            json = job.CallStatic<string>("getRedPacketRewardConfig", rewardID);
        }

        return json;
    }

    /// <summary>
    /// Replaces any earlier action. The result arrives later through HBGetResultCallback.
    /// </summary>
    public void GetHBReward(string configId, bool playvideo, System.Action<HBGetResult> action)
    {
        hbResultAction = action;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("getRedPacketReward", configId, playvideo);
        }
    }

    public void CloseHBWindow(string configId)
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("onRedPacketClosed", configId);
        }
    }

    /// <summary>
    /// 获取CD
    /// </summary>
    public long GetHBCD(HBCDType type)
    {
        // All five HBCDType members have a case, so 60 is returned only for a value outside the
        // named members.
        long CD = 60;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            switch (type)
            {
                case HBCDType.FlyHB:
                    CD = job.CallStatic<long>("getAirdropRewardCD");
                    break;
                case HBCDType.UpLeft:
                    CD = job.CallStatic<long>("getUpLeftRewardCD");
                    break;
                case HBCDType.UpRight:
                    CD = job.CallStatic<long>("getUpRightRewardCD");
                    break;
                case HBCDType.Dragon:
                    CD = job.CallStatic<long>("getDragonRewardCD");
                    break;
                case HBCDType.DropHB:
                    CD = job.CallStatic<long>("getFloatRewardCD");
                    break;
            }
        }

        return CD;
    }

    public void GetLvRewardConfig(int level)
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("getGameLevelRewardConfig", level);
        }
    }

    /// <summary>
    /// 能量环红包
    /// </summary>
    public int GetCircleReward(int mapId)
    {
        int reward = 0;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            reward = job.CallStatic<int>("onCircleReward", mapId);
        }

        return reward;
    }

    /// <summary>
    /// 血包红包
    /// </summary>
    public int GetClickReward(int mapId)
    {
        int reward = 0;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            reward = job.CallStatic<int>("getClickReward", mapId);
        }

        return reward;
    }

    /// <summary>
    /// 获取公告
    /// </summary>
    public void RefreshAnnouncement()
    {
        // Strips brackets, splits on commas and removes single quotes. For example, "['a','b']"
        // becomes "'a','b'" and then the entries a and b. A comma inside an announcement splits it
        // into two entries, and double quotes are kept.
        AnnouncementList.Clear();
        string json = GetAnnouncement();
        json = json.Replace("[", "");
        json = json.Replace("]", "");
        if (!string.IsNullOrEmpty(json))
        {
            string[] announcements = json.Split(',');
            foreach (string s in announcements)
            {
                AnnouncementList.Add(s.Replace("'", ""));
            }
        }
    }

    /// <summary>
    /// 获取公告
    /// </summary>
    public string GetAnnouncement()
    {
        string json = "";
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            json = job.CallStatic<string>("getAnnouncement");
        }

        return json;
    }

    /// <summary>
    /// 判断微信是否绑定
    /// </summary>
    public bool IsWXBind()
    {
        bool isBind = false;

        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            isBind = job.CallStatic<bool>("isWXBind");
        }

        return isBind;
    }

    /// <summary>
    /// 绑定微信
    /// </summary>
    public void WXBind()
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("wxBind");
        }
    }

    /// <summary>
    /// 提现
    /// </summary>
    public void WithDraw(int id)
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("withdraw", id);
        }
    }

    /// <summary>
    /// 获取获取提现红包配置
    /// </summary>
    public void GetWithDrawConfigList(bool refreshList = true)
    {
        // With refreshList false, the list is neither cleared nor refilled, and the fetched JSON
        // is parsed but not stored.
        if (refreshList)
            withDrawList.Clear();
        string configJson = GetWithDrawConfig();
        Debug.Log("【WithDrawConfigJson】:" + configJson);
        if (!string.IsNullOrEmpty(configJson))
        {
            NewHBWithDrawConfig newConfig = new NewHBWithDrawConfig();
            ReadJson(newConfig, configJson);
            if (refreshList && !string.IsNullOrEmpty(newConfig.withdrawConfigs))
            {
                JArray arr = JsonConvert.DeserializeObject(newConfig.withdrawConfigs) as JArray;
                foreach (var jobj in arr)
                {
                    HBWithDrawConfig config = new HBWithDrawConfig();
                    string _configJson = jobj.ToString();
                    ReadJson(config, _configJson);
                    withDrawList.Add(config);
                }
            }
        }
    }

    private string GetWithDrawConfig()
    {
        string json = "";
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            json = job.CallStatic<string>("getNewWithdrawConfig");
        }

        return json;
    }

    /// <summary>
    /// 请求提现记录
    /// </summary>
    public void GetWithdrawRecord()
    {
        // Always requests type 0.
        int type = 0; //0 全部 1 红包 2 余额
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("getWithdrawRecord", type);
        }
    }

    /// <summary>
    /// 红包是否开启
    /// </summary>
    public bool IsBonusShow()
    {
        bool isBonusShow = false;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            isBonusShow = job.CallStatic<bool>("isBonusShow");
        }

        return isBonusShow;
    }

    /// <summary>
    /// 获取红包余额 单位元
    /// </summary>
    public string GetBonusAmount()
    {
        string amount = "";
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            amount = job.CallStatic<string>("getBonusAmount");
        }

        return amount;
    }

    /// <summary>
    /// 提现入口是否显示红点
    /// </summary>
    public bool IsWithdrawRedotShow()
    {
        bool isShow = false;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            isShow = job.CallStatic<bool>("isWithdrawRedotShow");
        }

        return isShow;
    }

    public void OnRedPacketOpen(string configId)
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("onRedPacketOpen", configId);
        }
    }

    /// <summary>
    /// 任务红包是否开启
    /// </summary>
    public bool isTaskOpen()
    {
        bool isOpen = false;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            isOpen = job.CallStatic<bool>("isTaskOpen");
        }

        return isOpen;
    }

    /// <summary>
    /// 打开任务红包
    /// </summary>
    public void openTaskRedPackage()
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("openTaskRedPackage");
        }
    }

    /// <summary>
    /// 是否开启排行榜
    /// </summary>
    public bool isRankingOpen()
    {
        bool isOpen = false;
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            isOpen = job.CallStatic<bool>("isRankingOpen");
        }

        return isOpen;
    }

    /// <summary>
    /// 打开排行榜
    /// </summary>
    public void openRanking()
    {
        AndroidJavaClass job = new AndroidJavaClass(HB_Class);
        if (job != null)
        {
            job.CallStatic("openRanking");
        }
    }

    /// <summary>
    /// 读取json数据
    /// </summary>
   public void ReadJson(object obj, string jsonStr)
    {
        if (string.IsNullOrEmpty(jsonStr))
            return;
        Debug.Log("【ReadJson】:" + jsonStr);
        // The top level must be a JSON object, because the cast to JObject fails for an array.
        JObject _data = (JObject)JsonConvert.DeserializeObject(jsonStr);

        if (_data != null)
        {
            // Each top-level property gives its path and value text. For example,
            // {"code":0,"msg":"ok"} leads to SetData(obj,"code","0") and SetData(obj,"msg","ok").
            // A nested object or array arrives as its JSON text.
            foreach (JToken jd in (IEnumerable<JToken>)_data)
            {
                SetData(obj, jd.Path, jd.First.ToString());

            }
        }
    }

    private void SetData(object obj, string key, string value)
    {
        // GetField matches public instance fields by exact, case-sensitive name. Keys with no
        // matching field are logged and skipped.
        FieldInfo field = obj.GetType().GetField(key);
        if (field == null)
        {
            Debug.LogWarning("Can't find key: " + key);
            return;
        }

        Type ftype = field.FieldType;
        // For float, bool and int, a value that does not parse falls through without any log, and
        // the field keeps its earlier value. For example, "abc" for an int field leaves the field
        // unchanged.
        if (ftype == typeof(System.Single))
        {
            float f = 0;
            if (Single.TryParse(value, out f))
            {
                field.SetValue(obj, f);
                return;
            }
        } else if (ftype == typeof(System.Boolean))
        {
            bool b = false;
            if (Boolean.TryParse(value, out b))
            {
                field.SetValue(obj, b);
                return;
            }
        }
        else if (ftype == typeof(System.Int32))
        {
            Int32 i = 0;
            if (Int32.TryParse(value, out i))
            {
                field.SetValue(obj, i);
                return;
            }
        } else if (ftype == typeof(System.String))
        {
            field.SetValue(obj, value);
            return;
        }
        else
        {
            // Any other field type, such as long or an enum, is logged and left unset.
            Debug.LogErrorFormat("Cover fail key:{0}, type:{1}, value:{2}", key, ftype, value);
        }
    }

}

/// <summary>
/// Target type for the JSON parsed in ADCallback.
/// </summary>
public class HBADConfig
{
    public string ad_id;
    public string ad_type;
    public string ad_source;
}

/// <summary>
/// Filled by the BindUserInfo method from the SDK's reply for a user id.
/// </summary>
public class BindUserInfo
{
    public string userId;

    public string deviceid;//设备号

    public string wx_uname;//用户昵称

    public string wx_uavatar;//用户头像

}

/// <summary>
/// Chooses which SDK cooldown getter GetHBCD calls. DropHB maps to the float-reward cooldown that
/// HBDropCtrl uses.
/// </summary>
public enum HBCDType
{
    FlyHB,
    UpLeft,
    UpRight,
    Dragon,
    DropHB,
}
