/*
 * Serializable int enum listing six modes, FXAA2 to DLAA, valued zero to five.
 */
using System;
using UnityEngine;

[Serializable]
public enum AAMode : int
{
	FXAA2 = 0,
	FXAA1PresetA = 1,
	FXAA1PresetB = 2,
	NFAA = 3,
	SSAA = 4,
	DLAA = 5,
}
