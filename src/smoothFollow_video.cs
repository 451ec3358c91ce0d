/*
 * Camera state machine for a follow shot. videoBegin starts following a transform only from idle.
 * videoOver, called with that same transform, blends the camera toward targetOver and a size of
 * 17. After 8 seconds it snaps back to the position, angles and size cached in Start, and 3
 * seconds later it returns to idle. LateUpdate acts only in the move and moveOver states.
 */
using System.Collections;
using UnityEngine;

public class smoothFollow_video : SingletonMonoBehavior<smoothFollow_video>
{
    public float smoothTimeFollow = 0.3f;
    public float smoothTime = 0.3f;
    public float smoothTimeR = 0.3f;
    /// <summary>
    /// Cleared after the first follow frame and never set again, so the offset captured on the
    /// first follow is reused for every later one.
    /// </summary>
    bool beginDO = true; 
    public cameraState state;
    Vector3 velocity = Vector3.zero;
    Vector3 velocityR = Vector3.zero;
    public Transform target;
    public Transform targetOver;
    private float posTempX;
    private float posTempY;
    private float posTempZ;
    private float velocityField;
    private Vector3 eu;
    private float cameraSize;
    private Vector3 cameraPos;
    private Vector3 cameraEu;
    void Start()
    {
        eu = transform.eulerAngles;
        cameraEu = eu;
        cameraSize = GetComponent<Camera>().orthographicSize;
        cameraPos = transform.position;
    }
    void LateUpdate()
    {
        switch (state)
        {
            case cameraState.move:
                if (beginDO)
                {
                    // The camera's offset from the target at the moment following begins, kept
                    // fixed while the camera eases after the target.
                    posTempX = transform.position.x - target.position.x;
                    posTempY = transform.position.y - target.position.y;
                    posTempZ = transform.position.z - target.position.z;
                    beginDO = false;
                }
                if (target)
                {
                    Vector3 point = new Vector3(target.position.x + posTempX, target.position.y + posTempY, target.position.z + posTempZ);
                    transform.position = Vector3.SmoothDamp(transform.position, point, ref velocity, smoothTimeFollow);

                }
                break;
            case cameraState.moveOver:
                // The field velocity is shared with the move phase, so the blend starts with the
                // speed left over from following.
                GetComponent<Camera>().orthographicSize = Mathf.SmoothDamp(GetComponent<Camera>().orthographicSize, 17, ref velocityField, smoothTime);
                transform.position = Vector3.SmoothDamp(transform.position, targetOver.position, ref velocity, smoothTime);
                // Euler angles are damped as plain numbers. For example, 350 to 10 sweeps down
                // through 180 instead of crossing 0.
                eu = Vector3.SmoothDamp(eu, targetOver.eulerAngles, ref velocityR, smoothTimeR);
                transform.eulerAngles = eu;
                // Ends blending once within 0.01 units. Only waitOver's timer brings the state
                // back to idle.
                if (Vector3.Distance(transform.position, targetOver.position) < 0.01)
                {
                    state = cameraState.over;
                }
                break;
        }
    }
    Transform buddyT;
    public void videoBegin(Transform buddy)
    {
        switch (state)
        {
            case cameraState.idle:
                buddyT = buddy;
                target = buddy;
                state = cameraState.move;
                break;
        }
    }

    public void videoOver(Transform bDown)
    {
        // Only the transform that began the shot can end it, and only while the state is move.
        if (buddyT == bDown)
        {
            switch (state)
            {
                case cameraState.move:
                    state = cameraState.moveOver;
                    StartCoroutine(waitOver());
                    break;
            }
        }
    }

    IEnumerator waitOver()
    {
        // Clearing buddyT makes any further videoOver calls for this shot do nothing.
        buddyT = null;
        yield return new WaitForSeconds(8f);
        transform.position = cameraPos;
        eu = cameraEu;
        transform.eulerAngles = eu;
        // Restores the snapshot from Start even if the blend has not finished.
        GetComponent<Camera>().orthographicSize = cameraSize;
        yield return new WaitForSeconds(3f);
        state = cameraState.idle;
    }
}

/// <summary>
/// LateUpdate does nothing in idle and over.
/// </summary>
public enum cameraState
{
    idle,
    move,
    moveOver,
    over,
}
