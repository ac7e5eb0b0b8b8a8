/*
 * Serializable int enum of three levels: Low zero, Normal one, High two.
 */
using System;
using UnityEngine;

[Serializable]
public enum SunShaftsResolution : int
{
	Low = 0,
	Normal = 1,
	High = 2,
}
