/*
 * Serializable int enum of three styles: Ghosting zero, Anamorphic one, Combined two.
 */
using System;
using UnityEngine;

[Serializable]
public enum LensflareStyle34 : int
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
