/*
 * Fades an Image between its colour captured in AwakeEx and the same colour with alpha zero.
 * DOTween's DOBlendableColor drives the fade. Hiding blends toward the transparent colour, and
 * showing starts transparent and blends back. Unlike the slide animators, this one unregisters the
 * animation when the tween ends rather than reporting a fade-in or fade-out completion.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TordeRel;

public class VisibilityUiAlphaTweener : VisibilityAnimator
{
	[SerializeField]
	private float duration = 0.2f;
	[SerializeField]
	private float delay;

	private Tween _tween;

	private Color initialColor;
	private Color targetColor;
    private Image image;

	protected override IEnumerable AwakeEx() 
	{
        image = GetComponent<Image>();
		initialColor = image.color;
		targetColor = initialColor;
		targetColor.a = 0;

		return base.AwakeEx();
	}

	public override void Reset()
	{
		base.Reset();
	}

	public override void StartAnimation(bool isVisible)
	{
		if (!IsAnimating)
		{
			if (!isVisible)
			{
				// The colour snaps to the start value first, so each run covers the full fade
				// whatever colour was left before.
				image.color = initialColor;
                _tween = image.DOBlendableColor(targetColor, duration).SetDelay(delay).OnComplete(OnTweenComplete).SetRelative().SetEase(Ease.InOutQuad);
				RegisterAnimation();
			}
			else
            {
				image.color = targetColor;
				_tween = image.DOBlendableColor(initialColor, duration).SetDelay(delay).OnComplete(OnTweenComplete).SetRelative().SetEase(Ease.InOutQuad);
				RegisterAnimation();
            }
		}
	}

	protected override void StopAnimation ()
	{
		if (_tween != null) {
			// Jumps the tween to its end colour before the base class stops the animation.
			_tween.Complete();
			_tween = null;
		}

		base.StopAnimation ();
	}

	private void OnTweenComplete() 
	{
		UnregisterAnimation();
	}
}
