/*
 * Serializable int enum with two blend choices: Screen is zero, Add is one.
 */
using System;
using UnityEngine;

[Serializable]
public enum BloomScreenBlendMode : int
{
	Screen = 0,
	Add = 1,
}
