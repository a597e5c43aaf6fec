using System;

namespace TordeRel
{
	/// <summary>
	/// Base of the show and hide animations that Visibility plays.
	/// </summary>
	public abstract class VisibilityAnimator : InitializationBehaviour
	{
		public event Action FadeStarted;
		public event Action FadeOutCompleted;

		public bool IsAnimating { get; private set; }

		protected bool FadeInComplete { get; set; }

		public abstract void StartAnimation(bool isVisible);

		protected virtual void StopAnimation()
		{
			UnregisterAnimation();
		}

		/// <summary>
		/// Ends a running animation at its end state.
		/// </summary>
		public virtual void Reset()
		{
			StopAnimation();
		}

		protected void RegisterAnimation()
		{
			IsAnimating = true;
		}

		protected void UnregisterAnimation()
		{
			IsAnimating = false;
		}

		protected void CallFadeStarted()
		{
			if (FadeStarted != null)
				FadeStarted();
		}

		protected void OnFadeInCompleted()
		{
			FadeInComplete = true;
			UnregisterAnimation();
		}

		protected void OnFadeOutCompleted()
		{
			UnregisterAnimation();
			if (FadeOutCompleted != null)
				FadeOutCompleted();
		}
	}
}
