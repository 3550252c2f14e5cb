/*
 * Typed tweens that each store a setter callback plus start and end values, and write a linear
 * blend between them in SetValue; the Tween base class receives the duration. Each value
 * constructor applies the start value at once, so the target shows it before any blending.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SimpleTween {
	public class TweenFloat : Tween
	{
		protected Setter<float> setter;
		protected float startVal;
		protected float endVal;

		public TweenFloat () {}

		public TweenFloat(Setter<float> set, float start, float end, float duration) : base(duration) {
			this.setter = set;
			this.startVal = start;
			this.endVal = end;
			this.setter (start); 
		}

	    protected override void SetValue(float blend) {
	        // Linear interpolation: start 10, end 20 and blend 0.25 give 10*0.75 + 20*0.25 = 12.5.
	        this.setter(startVal * (1f - blend) + endVal * blend);
	    }
	}

	public class TweenInt : Tween
	{
		protected Setter<int> setter;
		protected float startVal;
		protected float endVal;

		public TweenInt () {}

		public TweenInt(Setter<int> set, int start, int end, float duration) : base(duration) {
			this.setter = set;
			// The ends are kept as floats so the blend is computed in float and only the result is
			// truncated.
			this.startVal = start;
			this.endVal = end;
			this.setter (start); 
		}

		protected override void SetValue(float blend) {
			// The cast truncates toward zero: 0 to 3 at blend 0.5 gives 1.5, written as 1; -1.5
			// would become -1.
			setter((int)(startVal * (1f - blend) + endVal * blend));
		}
	}

	public class TweenVector2 : Tween
	{
		protected Setter<Vector2> setter;
		protected Vector2 startVal;
		protected Vector2 endVal;

		public TweenVector2 () {}

		public TweenVector2(Setter<Vector2> set, Vector2 start, Vector2 end, float duration) : base(duration) {
			this.setter = set;
			this.startVal = start;
			this.endVal = end;
			this.setter (start); 
		}

		protected override void SetValue(float blend) {
			setter(startVal * (1f - blend) + endVal * blend);
		}
	}

	public class TweenVector3 : Tween
	{
		protected Setter<Vector3> setter;
		protected Vector3 startVal;
		protected Vector3 endVal;

		public TweenVector3 () {}

		public TweenVector3(Setter<Vector3> set, Vector3 start, Vector3 end, float duration) : base(duration) {
			this.setter = set;
			this.startVal = start;
			this.endVal = end;
			this.setter (start); 
		}

		protected override void SetValue(float blend) {
			setter(startVal * (1f - blend) + endVal * blend);
		}
	}

	public class TweenColor : Tween
	{
		protected Setter<Color> setter;
		protected Color startVal;
		protected Color endVal;

		public TweenColor () {}

		public TweenColor(Setter<Color> set, Color start, Color end, float duration) : base(duration) {
			this.setter = set;
			this.startVal = start;
			this.endVal = end;
			this.setter (start); 
		}

		protected override void SetValue(float blend) {
			// Color arithmetic works per channel, so alpha is blended along with red, green and
			// blue.
			setter(startVal * (1f - blend) + endVal * blend);
		}
	}
}
