/*
 * Easing curve identifiers with fixed values, plus callback, getter and setter delegate types.
 */
using UnityEngine;

namespace SimpleTween {
	public enum Easing {
		EaseLinear = 0,
		EaseIn = 1,
		EaseOut = 2,
		EaseInOut = 3,
		EaseInBack = 4,
		EaseOutBack = 5,
		EaseKick = 6,
	}

	public delegate void Callback();
	public delegate T Getter<T>();
	public delegate void Setter<T>(T val);
}
