/*
 * Sets SDK answers, calls HBMgr directly or clicks its buttons, and checks which config the reward
 * window shows, how click rewards are throttled and clamped, and that tutorial flags survive a
 * reload.
 */
using UnityEngine;
using Xunit;

/// <summary>HBMgr's reward window, click reward, tutorial flags and the lucky button.</summary>
public class HBMgrTests : GameTest
{
    /// <summary>
    /// Null when no reward window is open.
    /// </summary>
    static HBConfig Window => Object.FindObjectOfType<HBRewardWindow>()?.config;

    [Fact]
    public void RewardWindowWaitsOutTheAdCooldown()
    {
        Do("java getRedPacketRewardConfig {\"configId\":\"a\",\"value\":2}", "run 0.1");
        HBMgr mgr = HBMgr.Instance;
        mgr.ShowHBInterAD(HBSDKMgr.REWARD_ID_AIRDROP);
        Assert.Equal("a", Window.configId);
        Do("java getRedPacketRewardConfig {\"configId\":\"b\",\"value\":2}", "run 19.5");
        mgr.ShowHBInterAD(HBSDKMgr.REWARD_ID_AIRDROP);
        // 19.5 s after the first show, a normal call keeps window a, while passing true shows b at
        // once.
        Assert.Equal("a", Window.configId);
        mgr.ShowHBInterAD(HBSDKMgr.REWARD_ID_AIRDROP, true);
        Assert.Equal("b", Window.configId);
        Do("run 1");
        Assert.False(mgr.IsHBInterADReady());

        // After the cooldown the window is ready again, yet a config with value 0 does not replace
        // window b.
        Do("run 19.1", "java getRedPacketRewardConfig {\"configId\":\"z\",\"value\":0}");
        mgr.ShowHBInterAD(HBSDKMgr.REWARD_ID_AIRDROP);
        Assert.Equal("b", Window.configId);
        Assert.True(mgr.IsHBInterADReady());

        int results = 0;
        mgr.ShowWindow(new HBConfig { configId = "w" }, ok => results++);
        Assert.Equal("w", Window.configId);
        // Only the first GetHBResult calls the ShowWindow callback.
        mgr.GetHBResult(true);
        mgr.GetHBResult(true);
        Assert.Equal(1, results);
    }

    [Fact]
    public void ClickRewardIsThrottledAndShownAtTheTap()
    {
        Do("java getBeansAmount 50", "java getClickReward 3", "run 0.1");
        Singleton<MapMgr>.Instance.CurrentMapId = 2;
        Sdk.ChangeCurHBCount(-10);
        HBMgr.Instance.CountClick(new Vector3(5f, 6f, 0f), true);
        HBMgr.Instance.CountClick(new Vector3(5f, 6f, 0f), true);
        // The second click right after the first makes no SDK call, so only 3 is added: 50 - 10 +
        // 3 = 43.
        Assert.Single(Calls, c => c == "getClickReward(3)");
        Assert.Equal(43, Sdk.curHBCount);
        // The effect appears at the tap point and shows the amount just added.
        FXHBProxy fx = GameObject.Find("UIRootTwoD/ModalCanvas/FxHB(Clone)").GetComponent<FXHBProxy>();
        Assert.Equal((5f, 6f, 3), (fx.transform.position.x, fx.transform.position.y, fx.amount));

        Do("run 0.6", "java getClickReward 30");
        // Without true as the second argument, a click makes no reward call.
        HBMgr.Instance.CountClick(Vector3.zero);
        Assert.Single(Calls, c => c.StartsWith("getClickReward"));
        Do("run 0.6");
        HBMgr.Instance.CountClick(Vector3.zero, true);
        // 43 + 30 would be 73; the count stops at the 50 balance the SDK reported.
        Assert.Equal(50, Sdk.curHBCount);
        Singleton<MapMgr>.Instance.CurrentMapId = 0;
    }

    [Fact]
    public void TutorialFlagsAreSavedAndLoaded()
    {
        Do("run 0.1");
        var task = Sent(SendType.ShowHBTask);
        HBMgr.Instance.HBRedeemClick = true;
        HBMgr.Instance.HBRedeem = false;
        HBMgr.Instance.HBTaskToturial = true;
        HBMgr.Instance.HBDailyTourial = false;
        // ShowHBTask is not sent until HBDailyTourial is also set true.
        Assert.Empty(task);
        HBMgr.Instance.HBDailyTourial = true;
        Assert.Single(task);

        PlayerLoop.Unload();
        Do("run 0.1");
        HBMgr mgr = HBMgr.Instance;
        Assert.Equal((true, false, true, true), (mgr.HBRedeemClick, mgr.HBRedeem, mgr.HBTaskToturial, mgr.HBDailyTourial));
        mgr.HBRedeemClick = false;
        mgr.Init();
        // Setting a flag saves it at once, so Init reloads false, not the earlier true.
        Assert.False(mgr.HBRedeemClick);
    }

    [Fact]
    public void LuckyButtonForcesTheRewardWindow()
    {
        Do("java getRedPacketRewardConfig {\"configId\":\"c10\",\"value\":3}", "run 0.1");
        HBMgr.Instance.ShowHBInterAD(HBSDKMgr.REWARD_ID_AIRDROP);
        Do("java getRedPacketRewardConfig {\"configId\":\"c11\",\"value\":4}", "click HBLuckEnter/Button");
        // The lucky button requests a new config with argument 10 and shows it, although a window
        // was shown just before.
        Assert.Contains("getRedPacketRewardConfig(10)", Calls);
        Assert.Equal("c11", Window.configId);
    }
}
