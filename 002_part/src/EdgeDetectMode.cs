/*
 * Serializable int enum with two values: Thin is zero and Thick is one.
 */
using System;
using UnityEngine;

[Serializable]
public enum EdgeDetectMode : int
{
	Thin = 0,
	Thick = 1,
}
