/*
 * Nine anchor positions, in rows of left, center and right, for aligning menu drawing.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum MenuAlignment {
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	
	TopLeft,
	TopCenter,
	TopRight,
	
	BottomLeft,
	BottomCenter,
	BottomRight,
}
