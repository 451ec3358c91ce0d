/*
 * Sets the SDK's float cooldown and red packet config, advances time and checks the drops in the
 * HBDrops slots: when they spawn, how they fall, when they become ready, and how a claimed drop
 * frees its slot.
 */
using UnityEngine;
using Xunit;

/// <summary>Falling red packets, from spawn to claim.</summary>
public class DropTests : GameTest
{
    /// <summary>
    /// Null when the slot holds no active drop clone, since GameObject.Find skips inactive objects.
    /// </summary>
    static HBDropProxy Drop(int slot) => GameObject.Find("HBDrops/Pos" + slot + "/HBDrop(Clone)")?.GetComponent<HBDropProxy>();

    [Fact]
    public void DropsSpawnOnTheCooldownFallAndBecomeReady()
    {
        Do("java getFloatRewardCD 2", "java getRedPacketRewardConfig {\"configId\":\"f1\",\"value\":1}", "run 1.9");
        Assert.Null(Drop(0));
        // With a 2 s cooldown the first drop appears between 1.9 s and 2.1 s, high in slot 0.
        Do("run 0.2");
        HBDropProxy drop = Drop(0);
        Assert.Equal("f1", drop.hBConfig.configId);
        Assert.InRange(drop.transform.localPosition.y, 1200f, 1334f);
        Do("run 1.5");
        // While falling, the drop stays within 20 units of the slot's x and is not yet ready.
        Assert.InRange(drop.transform.localPosition.y, 1f, 1000f);
        Assert.InRange(drop.transform.localPosition.x, -20f, 20f);
        Assert.False(drop.isReady);
        Assert.False(GameObject.Find("HBDrops/Pos0/HBDrop(Clone)/fx"));

        Do("run 2");
        Assert.True(drop.isReady);
        Assert.True(GameObject.Find("HBDrops/Pos0/HBDrop(Clone)/fx"));
        Assert.Equal((0f, 0f), (drop.transform.localPosition.x, drop.transform.localPosition.y));
        Assert.Null(Drop(2));
        // By 11.6 s a third drop fills slot 2, and the config has been requested three times with
        // argument 8.
        Do("run 6");
        Assert.NotNull(Drop(2));
        Assert.Equal(3, Calls.FindAll(c => c == "getRedPacketRewardConfig(8)").Count);
    }

    [Fact]
    public void ClaimedDropFreesItsSlotAndIsReused()
    {
        Do("java getFloatRewardCD 5", "java getRedPacketRewardConfig {\"configId\":\"f2\",\"value\":1}", "run 8.5");
        HBDropProxy drop = Drop(0);
        Assert.True(drop.isReady);
        Do("click HBDrops/Pos0/HBDrop(Clone)");
        Assert.Equal("f2", Object.FindObjectOfType<HBRewardWindow>().config.configId);

        Native("redpacket_got", "{\"code\":0,\"configId\":\"f2\"}");
        // A successful claim of f2 hides the drop, so Drop(0) finds nothing.
        Assert.False(drop.gameObject.activeSelf);
        Assert.Null(Drop(0));
        Do("run 1.6");
        // 1.6 s later the same object returns to slot 0, not a new clone in another slot.
        Assert.Same(drop, Drop(0));
        Assert.Null(Drop(1));
    }

    [Fact]
    public void NoDropWithAnEmptyConfigId()
    {
        Do("java getFloatRewardCD 1", "java getRedPacketRewardConfig {\"configId\":\"\",\"value\":1}", "run 3.5");
        // Configs are still fetched on each cooldown, but an empty configId spawns nothing.
        Assert.Equal(3, Calls.FindAll(c => c == "getRedPacketRewardConfig(8)").Count);
        Assert.Null(Drop(0));
    }
}
