using System.Collections;
using UnityEngine;

/// <summary>
/// Effect that shows the beans won at a tap, then hides itself back to the pool.
/// </summary>
public class FXHBProxy : MonoBehaviour
{
    private float showTime = 1f;

    public int amount;

    public void Show(Vector3 pos, int _amount)
    {
        transform.position = pos;
        amount = _amount;
        gameObject.SetActive(true);
        StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false);
    }
}
