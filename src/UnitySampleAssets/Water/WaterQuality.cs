/*
 * Water quality levels, numbered so that higher quality has the larger value, from Low 0 to High
 * 2.
 */
using UnityEngine;

namespace UnitySampleAssets.Water
{
	public enum WaterQuality {
		High=2,
		Medium=1,
		Low=0
	}
}
