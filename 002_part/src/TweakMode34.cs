/*
 * Serializable int enum with two values: Basic is zero, Complex is one.
 */
using System;
using UnityEngine;

[Serializable]
public enum TweakMode34 : int
{
	Basic = 0,
	Complex = 1,
}
