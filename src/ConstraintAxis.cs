/*
 * Names the three spatial axes, numbered from zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2,
}
