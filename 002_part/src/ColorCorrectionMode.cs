/*
 * Serializable int enum choosing between Simple, value zero, and Advanced, value one.
 */
using System;
using UnityEngine;

[Serializable]
public enum ColorCorrectionMode : int
{
	Simple = 0,
	Advanced = 1,
}
