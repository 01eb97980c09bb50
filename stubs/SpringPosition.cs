// Stands in for NGUI's SpringPosition: eases a GameObject towards a target position, then stops.
using System;
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength;
    public bool worldSpace;
    /// <summary>
    /// Never read here, so frames always use Time.deltaTime; NGUI's SpringPosition uses unscaled
    /// time when it is set.
    /// </summary>
    public bool ignoreTimeScale;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>() ?? go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 now = worldSpace ? transform.position : transform.localPosition;
        now += (target - now) * (1f - (float)Math.Exp(-strength * Time.deltaTime));
        if (Vector3.Distance(now, target) < 0.01f)
        {
            now = target;
            enabled = false;
        }
        if (worldSpace)
        {
            transform.position = now;
        }
        else
        {
            transform.localPosition = now;
        }
    }
}
