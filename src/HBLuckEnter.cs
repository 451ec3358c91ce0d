/*
 * Wires the child "Button" when the object wakes and unhooks it on destroy. A click forces the
 * luck reward window, so it does not wait for HBMgr's ad cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class HBLuckEnter : MonoBehaviour
{
    Button btnClick;

    void Awake()
    {
        Init();
    }


    public void Init()
    {
        btnClick = Util.GetChildControl<Button>(gameObject, "Button");

        InitMsg();
    }

    private void OnDestroy()
    {
        ClearMsg();
    }

    void InitMsg()
    {
        btnClick.onClick.AddListener(OnClick);
    }

    void ClearMsg()
    {
        btnClick.onClick.RemoveListener(OnClick);
    }

    private void OnClick()
    {
        SingletonMonoBehavior<HBMgr>.Instance.ShowHBInterAD(HBSDKMgr.REWARD_ID_LUCK, true);
    }


}
