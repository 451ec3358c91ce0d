/*
 * Sets SDK answers with "java" commands, delivers SDK callbacks through Native, and checks the
 * outgoing bridge calls recorded in Calls and the game messages captured by Sent. The tests cover
 * action routing and error logging, the bean balance, red packet claims, withdrawals and their
 * records, ads and banners, level rewards, simple queries and ReadJson.
 */
using System.Linq;
using Xunit;

/// <summary>The bridge to the Android SDK, HBSDKMgr and XSSdkCallback.</summary>
public class SdkTests : GameTest
{
    [Fact]
    public void CallbackRoutesActionsAndLogsBadMessages()
    {
        // The returned list fills as messages of that type are sent.
        var redDot = Sent(SendType.HBCheckRedDot);
        Do("java isWithdrawRedotShow true");
        Native("toast", "{\"msg\":\"hi\"}");
        Assert.Equal("hi", MsgTipWindow.Instance.msg);
        // withdraw_redot asks isWithdrawRedotShow, sets HBDotTip from the answer and sends one
        // HBCheckRedDot.
        Native("withdraw_redot", "{}");
        Assert.True(HBMgr.Instance.HBDotTip);
        Assert.Single(redDot);

        // Three malformed messages: an unknown action, a known action without jsonData, and no
        // action at all; each one is logged.
        string log = Logged(() => Do("native {\"action\":\"nope\",\"jsonData\":{}}", "native {\"action\":\"toast\"}", "native {\"jsonData\":{}}"));
        Assert.Contains("action :nope not implemented", log);
        Assert.Contains("action toast jsonData error", log);
        Assert.Contains("action not found", log);
    }

    [Fact]
    public void BalanceIsReadClampedAndRefreshed()
    {
        Do("java getBeansAmount 50", "run 0.1");
        Assert.Equal(50, Sdk.curHBCount);
        var changes = Sent(SendType.HBBeansChange);
        // ChangeCurHBCount keeps the count between 0 and the 50 last read: 45 + 10 gives 50, and
        // 50 - 60 gives 0.
        Sdk.ChangeCurHBCount(-5);
        Assert.Equal(45, Sdk.curHBCount);
        Sdk.ChangeCurHBCount(10);
        Assert.Equal(50, Sdk.curHBCount);
        Sdk.ChangeCurHBCount(-60);
        Assert.Equal(0, Sdk.curHBCount);

        Calls.Clear();
        Do("java getBeansAmount 70");
        // beans_add_sync only asks getBeansAmount again; the count stays 0 until
        // open_withdraw_page.
        Native("beans_add_sync", "{\"addAmount\":20,\"userAmount\":70}");
        Assert.Equal(new[] { "getBeansAmount()" }, Calls);
        Assert.Equal(0, Sdk.curHBCount);
        Native("open_withdraw_page", "{}");
        Assert.Equal(70, Sdk.curHBCount);
        Assert.Equal(4, changes.Count);
    }

    [Fact]
    public void ClaimReachesResultCallbackThenHBMgrOrTip()
    {
        Do("java getRedPacketRewardConfig {\"configId\":\"c1\",\"value\":5,\"closeable\":true}", "run 0.1");
        // REWARD_ID_AIRDROP reaches the SDK as 1.
        HBConfig config = Sdk.GetHBConfig(HBSDKMgr.REWARD_ID_AIRDROP);
        Assert.Contains("getRedPacketRewardConfig(1)", Calls);
        Assert.Equal(("c1", 5, true), (config.configId, config.value, config.closeable));

        bool? claimed = null;
        HBGetResult result = null;
        HBMgr.Instance.ShowWindow(config, ok => claimed = ok);
        Sdk.GetHBReward("c1", true, r => result = r);
        Assert.Contains("getRedPacketReward(c1, True)", Calls);
        Do("java getBeansAmount 55");
        // A successful redpacket_got reaches both the GetHBReward callback and the window
        // callback, and the balance is read again as 55.
        Native("redpacket_got", "{\"code\":0,\"configId\":\"c1\",\"reward\":5}");
        Assert.Equal(5, result.reward);
        Assert.True(claimed);
        Assert.Equal(55, Sdk.curHBCount);

        claimed = null;
        HBMgr.Instance.ShowWindow(config, ok => claimed = ok);
        // A failing code reaches the same GetHBReward callback again and shows msg as a tip, but
        // the window callback is not called.
        Native("redpacket_got", "{\"code\":2,\"msg\":\"too late\"}");
        Assert.Equal(2, result.code);
        Assert.Equal("too late", MsgTipWindow.Instance.msg);
        Assert.Null(claimed);
    }

    [Fact]
    public void WithdrawConfigsRepliesAndRecords()
    {
        Do("java getNewWithdrawConfig {\"withdrawConfigs\":[{\"id\":1,\"balance\":0.3,\"residue\":2},{\"id\":2,\"balance\":5,\"type\":2}]}",
            "java getBeansAmount 40", "run 0.1");
        Assert.Equal(2, Sdk.withDrawList.Count);
        // Each withdrawConfigs entry becomes one withDrawList item, in order.
        Assert.Equal((1, 0.3f, 2), (Sdk.withDrawList[0].id, Sdk.withDrawList[0].balance, Sdk.withDrawList[0].residue));
        Assert.Equal((2, 2), (Sdk.withDrawList[1].id, Sdk.withDrawList[1].type));
        Sdk.WithDraw(2);
        Assert.Contains("withdraw(2)", Calls);

        var withdrawn = Sent(SendType.HBWithDraw);
        var records = Sent(SendType.HBWithDrawRecord);
        // The 10 set here is overwritten by the 40 the SDK reports after a successful withdraw.
        Sdk.curHBCount = 10;
        Calls.Clear();
        Native("withdraw", "{\"code\":0,\"msg\":\"ok\",\"refresh\":true}");
        // The reply becomes the first argument of one HBWithDraw message; success also requests
        // getWithdrawRecord(0) and leaves withDrawList at two entries.
        HBWithDrawResult reply = (HBWithDrawResult)Assert.Single(withdrawn)[0];
        Assert.True(reply.refresh);
        Assert.Equal(40, Sdk.curHBCount);
        Assert.Contains("getWithdrawRecord(0)", Calls);
        Assert.Equal(2, Sdk.withDrawList.Count);

        // An entry with only an id still becomes a record.
        Native("withdraw_record", "{\"code\":0,\"data\":[{\"id\":7,\"date\":\"2026-12-01\",\"amount\":0.3,\"status\":1},{\"id\":8}]}");
        Assert.Single(records);
        Assert.Equal(2, Sdk.recordList.Count);
        Assert.Equal((7, "2026-12-01", 0.3f), (Sdk.recordList[0].id, Sdk.recordList[0].date, Sdk.recordList[0].amount));
    }

    [Fact]
    public void AdRepliesReachSuccessOrFailAndBannersReachTheSdk()
    {
        int success = 0, fail = 0;
        Do("run 0.1");
        Calls.Clear();
        Sdk.ShowAd("v1", () => success++, () => fail++);
        // ad_play and ad_over for v1 each call the success action, so success counts 2.
        Native("ad_play", "{\"ad_id\":\"v1\"}");
        Native("ad_over", "{\"ad_id\":\"v1\"}");
        Assert.Equal((2, 0), (success, fail));
        // ad_error and ad_cd, with no ad_id, each call the fail action.
        Native("ad_error", "{}");
        Native("ad_cd", "{}");
        Assert.Equal((2, 2), (success, fail));

        Sdk.ShowBanner(3, 1);
        Sdk.HideBanner(3, 1);
        Sdk.OnGameWindowClose(3);
        Sdk.GameLoadOver();
        Sdk.SendReward(7, "LvReward");
        Sdk.SendEvent("Start");
        // ShowAd also logs a ShowAD event, ShowBanner logs an event before onGameWindowShow, and
        // SendEvent without a source sends no source object.
        Assert.Equal(new[] { "showAd({'ad_id':'v1','ad_type':'reward_video','ad_source':'v1'})", "onEvent(ShowAD, {'source':'v1'})",
            "onEvent(ShowBanner, {'source':'3'})", "onGameWindowShow(3, 1)", "onGameWindowClose(3, 1)", "onGameWindowClose(3)",
            "onGameLoadOver()", "onEvent(LvReward, {'source':'7'})", "onEvent(Start)" }, Calls);
    }

    [Fact]
    public void LevelRewardShowsTouchHB()
    {
        var fly = Sent(SendType.SetFlyHBTarget);
        Sdk.GetLvRewardConfig(3);
        Assert.Contains("getGameLevelRewardConfig(3)", Calls);
        Native("level_reward", "{\"configId\":\"lv3\",\"value\":8}");
        // The level reward config arrives as the first argument of one SetFlyHBTarget message,
        // with 15 as the seventh.
        object[] args = Assert.Single(fly);
        Assert.Equal("lv3", ((HBConfig)args[0]).configId);
        Assert.Equal(15f, args[6]);
        // A reply that is not an object sends no second message.
        Native("level_reward", "\"\"");
        Assert.Single(fly);
    }

    [Fact]
    public void OtherBridgeCallsReadTheSdkAnswers()
    {
        Do("java isBonusShow true", "java isTaskOpen true", "java isRankingOpen false", "java getAnnouncement ['a1','b 2']",
            "java bindUserInfo {\"userId\":\"u1\",\"wx_uname\":\"Ann\"}", "java isWXBind true", "java getBonusAmount 1.50",
            "java onCircleReward 6", "java getClickReward 2", "run 0.1");
        Assert.Equal((true, true, false), (HBMgr.Instance.ShowHBDailyBtn, HBMgr.Instance.isTaskOpen, HBMgr.Instance.isRankingOpen));
        Assert.Equal(new[] { "a1", "b 2" }, Sdk.AnnouncementList);
        Assert.Equal("Ann", Sdk.BindUserInfo("u1").wx_uname);
        Assert.True(Sdk.IsWXBind());
        // GetBonusAmount returns the SDK's text unchanged, keeping "1.50".
        Assert.Equal("1.50", Sdk.GetBonusAmount());
        Assert.Equal((6, 2), (Sdk.GetCircleReward(1), Sdk.GetClickReward(1)));

        var wx = Sent(SendType.WXBindMsg);
        Native("wxbind", "{\"msg\":\"none\"}");
        Native("wxbind", "{\"code\":0}");
        // A wxbind reply without a code yields code 1; code 0 passes through.
        Assert.Equal(new[] { 1, 0 }, wx.ConvertAll(args => ((WXBindInfo)args[0]).code));

        string[] cds = { "getAirdropRewardCD", "getUpLeftRewardCD", "getUpRightRewardCD", "getDragonRewardCD", "getFloatRewardCD" };
        for (int i = 0; i < cds.Length; i++)
            Do("java " + cds[i] + " " + (11 + i));
        // Each CD getter maps to one HBCDType in the order of cds, as the values 11 to 15 show.
        Assert.Equal(new long[] { 11, 12, 13, 14, 15 }, new[] { HBCDType.FlyHB, HBCDType.UpLeft, HBCDType.UpRight, HBCDType.Dragon, HBCDType.DropHB }.Select(Sdk.GetHBCD));

        Calls.Clear();
        Sdk.WXBind();
        Sdk.openTaskRedPackage();
        Sdk.openRanking();
        Sdk.StartLocalPage(HBSDKMgr.hbDailyPage);
        Sdk.reportLevel(4);
        Sdk.OnRedPacketOpen("c");
        Sdk.CloseHBWindow("c");
        // Each call reaches the SDK under the name shown; CloseHBWindow goes out as
        // onRedPacketClosed.
        Assert.Equal(new[] { "wxBind()", "openTaskRedPackage()", "openRanking()", "startLocalPage(" + HBSDKMgr.hbDailyPage + ")",
            "reportLevel(4)", "onRedPacketOpen(c)", "onRedPacketClosed(c)" }, Calls);
    }

    [Fact]
    public void ReadJsonFillsFieldsByTypeAndKeepsWhatDoesNotParse()
    {
        HBConfig config = new HBConfig { value = 4 };
        // ReadJson sets each field whose name matches a key: "lots" does not parse as an int, so
        // value keeps 4, and the unknown key other is ignored.
        Sdk.ReadJson(config, "{\"configId\":\"x\",\"value\":\"lots\",\"closeable\":true,\"doublevalue\":1.5,\"rid\":9,\"other\":1}");
        Assert.Equal(("x", 4, true, 1.5f, 9), (config.configId, config.value, config.closeable, config.doublevalue, config.rid));
    }
}
