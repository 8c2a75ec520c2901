/*
 * Blinks the tk2d sprite on this object while it is enabled: opaque for 0.5 s, then transparent
 * for 0.25 s, and the cycle repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointRed : MonoBehaviour {
    IEnumerator coroutine;
    private void OnEnable()
    {
        // Each cycle stores its coroutine here so that OnDisable can stop the one that is running.
        coroutine = NhapNhay();
        StartCoroutine(coroutine);
    }

    IEnumerator NhapNhay()
    {
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0f);

        // The restart goes through Invoke, so OnDisable also cancels a pending restart.
        Invoke("Alo",0.25f);
    }
    void Alo()
    {
        coroutine = NhapNhay();
        StartCoroutine(coroutine);
    }
    private void OnDisable()
    {
        CancelInvoke("Alo");
        StopCoroutine(coroutine);
    }
}
