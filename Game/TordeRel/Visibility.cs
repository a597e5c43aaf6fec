namespace TordeRel
{
	/// <summary>
	/// Shows or hides its object, through the VisibilityAnimator on it when there is one: showing
	/// activates the object and plays the fade-in, hiding plays the fade-out and deactivates the
	/// object once the animator reports it completed.
	/// </summary>
	public class Visibility : InitializationBehaviour
	{
		bool? isVisible;

		protected void SetVisible(bool visible)
		{
			if (isVisible == null)
				isVisible = gameObject.activeSelf;
			if (isVisible == visible)
				return;
			isVisible = visible;

			var animator = GetComponent<VisibilityAnimator>();
			if (animator == null)
			{
				gameObject.SetActive(visible);
				return;
			}

			if (animator.IsAnimating)
				animator.Reset();
			animator.FadeOutCompleted -= Deactivate;
			if (visible)
				gameObject.SetActive(true);
			else
				animator.FadeOutCompleted += Deactivate;
			animator.StartAnimation(visible);
		}

		void Deactivate()
		{
			GetComponent<VisibilityAnimator>().FadeOutCompleted -= Deactivate;
			gameObject.SetActive(false);
		}
	}
}
