/*
 * Lists the event kinds whose enum names begin the analytics event strings sent from the
 * more-games window.
 */
using UnityEngine;

namespace CrossApp
{
	public enum Log
	{
		Request,
		ClickMI,
		ClickMG,
		ClickNI,
		ClickNG,
	}
}
