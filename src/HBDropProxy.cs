/*
 * Animates a clickable drop that falls to its local origin while swaying sideways and tilting.
 * When it lands it settles, sets isReady and shows its "fx" child. Init must run before Drop,
 * because it finds "fx" and wires the button. A click opens the reward window through HBMgr, and
 * only a successful result removes the drop and hides it through Recliam.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HBDropProxy : MonoBehaviour
{
    private float offsetTime = 2f;
    private float width = 20f;
    private float rotZ = 20f;
    private float flyTime = 3f;

    private Transform fx;

    private Tweener moveYT;
    private Tweener moveXT;
    private Tweener rotZT;

    public bool isReady = false;
    public HBConfig hBConfig = null;
    Button btnClick;

    public void Init(HBConfig _config)
    {
        hBConfig = _config;
        isReady = false;

        fx = Util.GetChildControl<Transform>(gameObject, "fx");
        fx.gameObject.SetActive(false);

        gameObject.SetActive(true);
        // The null check lets an object that is set up again keep a single click listener.
        if (btnClick == null)
        {
            btnClick = gameObject.GetComponent<Button>();
            btnClick.onClick.AddListener(OnClick);
        }
    }

    public void SetPos()
    {
        transform.localPosition = new Vector3(0f,1334f,0f);
    }

    public void Drop()
    {
        // Picks a random start side. For example, x = 20 sends the first sway to -20 and the first
        // tilt to -20 degrees.
        float x = ToolMgr.RangeTrueOrFalse() ? width : -width;

        MoveX(x);
        RotZ(x);

        moveYT = transform.DOLocalMoveY(0f, flyTime).SetEase(Ease.Linear).OnComplete(()=> {
            EndFly();
        });
               
    }

    void MoveX(float x)
    {
        float posX = x > 0 ? -width : width;
        // Each finished 2-second sway starts the reverse one and restarts the tilt, so the two
        // stay in step until StopAnim kills them.
        moveXT = transform.DOLocalMoveX(posX, offsetTime).SetEase(Ease.InOutSine).OnComplete(()=> {
            MoveX(posX);
            RotZ(posX);
        });
    }


    void RotZ(float x)
    {
        float angleZ = x > 0 ? -rotZ : rotZ;
        // Kills any running tilt so that the restart from MoveX and the tilt's own repeat never
        // leave two rotations fighting.
        rotZT?.Kill();
        rotZT = transform.DOLocalRotate(new Vector3(0f, 0f, angleZ), offsetTime).SetEase(Ease.InOutSine).OnComplete(()=> {
            RotZ(angleZ);
        });
        
    }

    void EndFly()
    {
        StopAnim();

        // These 0.25-second settle tweens are not stored, so Recliam's StopAnim does not stop
        // them.
        transform.DOLocalRotate(Vector3.zero, .25f);
        transform.DOLocalMove(Vector3.zero, .25f).OnComplete(()=> {
            isReady = true;
            fx.gameObject.SetActive(true);
        });

        
    }

    void StopAnim()
    {
        moveXT?.Kill();
        moveYT?.Kill();
        rotZT?.Kill();
    }



    void OnClick()
    {
        SingletonMonoBehavior<HBMgr>.Instance.ShowWindow(hBConfig, GetHB);
    }

    void GetHB(bool success)
    {
        if (success)
        {
            Send.SendMsg(SendType.RemoveHBDrop, this);
            Recliam();
        }
    }


    public void Recliam()
    {
        hBConfig = null;
        StopAnim();
        gameObject.SetActive(false);
    }

}
