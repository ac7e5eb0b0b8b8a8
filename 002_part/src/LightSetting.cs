/*
 * Sets this object's light intensity once at Start, to 0.8 or to lightIntens.
 */
using System;
using UnityEngine;

[Serializable]
public class LightSetting : MonoBehaviour
{
    public float lightIntens = 0.8f;
    public bool useDefault = true;

    public virtual void Start()
    {
        if (useDefault)
        {
            light.intensity = 0.8f;
        }
        else
        {
            light.intensity = lightIntens;
        }
    }
}
