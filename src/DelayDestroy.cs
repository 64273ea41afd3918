/*
 * Destroys its GameObject after _delay seconds, then invokes the optional callback. The delay is 3
 * unless SetBasicInfo sets another before Start runs.
 */
using UnityEngine;
using System.Collections;

public class DelayDestroy : MonoBehaviour
{
    System.Action _callBack;

    float _delay = 3f;

    public void SetBasicInfo(System.Action call , float delay)
    {
        _callBack = call;
        _delay = delay;
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(_delay);
        Destroy(gameObject);
        if(_callBack != null)
        {
            _callBack();
        }
    }
}
