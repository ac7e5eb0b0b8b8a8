/*
 * Start disables this component, then deactivates and destroys its whole object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class NotForIOS : MonoBehaviour
{
    public bool disableThisScript;

    public virtual void Start()
    {
        enabled = false;
        gameObject.SetActiveRecursively(false);
        Destroy(gameObject);
    }
}
