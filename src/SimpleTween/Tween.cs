using UnityEngine;

namespace SimpleTween {
	/// <summary>
	/// Drives SetValue from 0 to 1 over the duration, shaped by the easing.
	/// </summary>
	public abstract class Tween
	{
		public Easing easing;
		public Callback onComplete;

		protected float duration;
		protected float time;
		bool completed;

		public Tween () {}

		public Tween (float duration) {
			this.duration = duration;
		}

		protected abstract void SetValue(float blend);

		/// <summary>
		/// Returns true once finished; onComplete runs the first time.
		/// </summary>
		public bool Update(float deltaTime) {
			time += deltaTime;
			float t = duration > 0 ? Mathf.Clamp01(time / duration) : 1f;
			SetValue(Ease(t));
			if (t < 1f) return false;
			if (!completed) {
				completed = true;
				if (onComplete != null) onComplete();
			}
			return true;
		}

		float Ease(float t) {
			const float back = 1.70158f;
			switch (easing) {
				case Easing.EaseIn: return t * t;
				case Easing.EaseOut: return t * (2f - t);
				case Easing.EaseInOut: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
				case Easing.EaseInBack: return t * t * ((back + 1f) * t - back);
				case Easing.EaseOutBack: t -= 1f; return t * t * ((back + 1f) * t + back) + 1f;
				case Easing.EaseKick: return Mathf.Sin(t * Mathf.PI);
				default: return t;
			}
		}
	}
}
