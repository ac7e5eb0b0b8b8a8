/*
 * Has only a public flag and no behavior of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class NotForOSX : MonoBehaviour
{
    public bool disableThisScript;
}
