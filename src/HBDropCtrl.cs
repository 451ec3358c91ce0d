/*
 * Spawns pooled HBDropProxy objects on a timer into a fixed set of slots, one slot for each child
 * of the GameObject given to Init. Init builds the slots, reads the cooldown from HBSDKMgr and
 * subscribes to the RemoveHBDrop message. Update advances the timer only while some slot is free,
 * and each time the cooldown elapses it fills the first empty slot. A drop is released either by a
 * direct Remove call or by the message, and both paths clear the slot and dropList together. Until
 * Init runs the slot list is empty, so CanSpawn is false and Update does nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HBDropCtrl : SingletonMonoBehavior<HBDropCtrl>
{
    GameObject go;

    List<HBDropPos> hbDropPosList = new List<HBDropPos>();
    List<HBDropProxy> dropList = new List<HBDropProxy>();//已经生成了的

    /// <summary>
    /// Cooldown in seconds, compared against curTime; Init and every spawn overwrite the default of
    /// 30 with the SDK value.
    /// </summary>
    private long coolDownTime = 30;

    /// <summary>
    /// Seconds accumulated toward the next spawn. It only advances while CanSpawn holds, so the
    /// timer pauses while every slot is occupied.
    /// </summary>
    private float curTime = 0;

    public void Init(GameObject _go)
    {
        go = _go;
        coolDownTime = HBSDKMgr.Instance.GetHBCD(HBCDType.DropHB);
        // Each direct child becomes one slot, so the child count caps how many drops can exist at
        // once.
        foreach (Transform trans in go.transform)
        {
            hbDropPosList.Add(new HBDropPos(trans.gameObject));
        }

        // Paired with ClearMsg in OnDestroy so the handler is not left registered after this
        // object is gone.
        InitMsg();
    }

    void OnDestroy()
    {
        ClearMsg();
    }

    void InitMsg()
    {
        Send.RegisterMsg(SendType.RemoveHBDrop, RemoveHBDrop);
    }

    void ClearMsg()
    {
        Send.UnregisterMsg(SendType.RemoveHBDrop, RemoveHBDrop);
    }

    private void RemoveHBDrop(object[] objs)
    {
        // Expects the sender to pass the HBDropProxy as the first argument.
        HBDropProxy hbDrop = (HBDropProxy)objs[0];
        this.Remove(hbDrop);
    }

    public void Update()
    {
        if (!this.CanSpawn())
            return;
        //刷新红包之间的奖励时间
        curTime += Time.deltaTime;
        // With a cooldown of 30 at 60 fps this fires after about 1800 frames. The reset to 0
        // discards any overshoot, and the cooldown is re-read so a new SDK value applies to the
        // next cycle.
        if(curTime >= coolDownTime)
        {
            curTime = 0;
            coolDownTime = HBSDKMgr.Instance.GetHBCD(HBCDType.DropHB);
            this.SpawnHB();
        }
    }

    bool CanSpawn()
    {
        return dropList.Count < hbDropPosList.Count;//保证红包只在特定的几个位置生成
    }
    
    /// <summary>
    /// 在场景中生成一个新的掉落红包
    /// </summary>
    private void SpawnHB()
    {
        HBDropPos dropPos = null;
        // Takes the first free slot in child order.
        for (int i = 0; i < hbDropPosList.Count; i++)
        {
            if(hbDropPosList[i].hbDrop == null)
            {
                dropPos = hbDropPosList[i];
                break;
            }
        }

        if(dropPos != null)
        {
            HBConfig config = HBSDKMgr.Instance.GetHBConfig(HBSDKMgr.REWARD_ID_FLOAT);
            // An empty configId spawns nothing, but the timer has already been reset, so the next
            // attempt waits a full cooldown.
            if (!string.IsNullOrEmpty(config.configId))//可能返回的是空的
            {
                var hbDrop = Util.AddMissingComponent<HBDropProxy>(ObjectPool.Instance.Get("HB", "HBDrop", false));
                hbDrop.transform.SetParent(dropPos.go.transform);
                hbDrop.transform.localScale = Vector3.one;
                hbDrop.Init(config);
                hbDrop.SetPos();
                hbDrop.Drop();
                // The slot reference and dropList must both change here, because CanSpawn counts
                // dropList while SpawnHB checks the slots.
                dropPos.hbDrop = hbDrop;

                this.dropList.Add(hbDrop);
            }
        }
    }

    public void Remove(HBDropProxy _hbDrop)
    {
        this.dropList.Remove(_hbDrop);
        for (int i = 0; i < hbDropPosList.Count; i++)
        {
            // Clears every slot holding this drop. A drop that is not in any slot changes nothing.
            if(hbDropPosList[i].hbDrop == _hbDrop)
            {
                hbDropPosList[i].hbDrop = null;
            }
        }
    }

}

/// <summary>
/// One spawn slot wrapping a child GameObject. A null hbDrop means the slot is free.
/// </summary>
public class HBDropPos
{
    public GameObject go;
    private Button btnClick;

    public HBDropProxy hbDrop;

    public HBDropPos(GameObject _go)
    {
        go = _go;
        btnClick = go.GetComponent<Button>();
    }
}
