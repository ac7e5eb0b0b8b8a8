/*
 * Logs "Activate :" with this object's name once, when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class printGameObjectName : MonoBehaviour
{
    public virtual void Start ()
    {
	    Debug.Log("Activate : "+gameObject.name);
    }
    public virtual void Main ()
    {
    }
}
