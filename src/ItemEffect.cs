/*
 * Three display effects for an item: pulsing, fading, or none.
 */
using UnityEngine;

public enum ItemEffect
{
	Pulsing,
	Fade,
	None,
}
