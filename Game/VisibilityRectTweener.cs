/*
 * Slides a RectTransform by a fixed offset with DOTween to hide or show it. Hiding moves relative
 * to the anchored position captured in AwakeEx. Showing starts at that position plus the offset
 * and moves back to it. The tween's completion reports the fade result, and StopAnimation jumps
 * any pending tween to its end.
 */
using System.Collections;
using TordeRel;
using DG.Tweening;
using UnityEngine;

public class VisibilityRectTweener : VisibilityAnimator
{
	[SerializeField]
	private float duration = 0.2f;
	[SerializeField]
	private float delay;
	[SerializeField]
	private bool ignoreTimeScale;

	private Tween _tween;
	private RectTransform rectTransform;
	private Vector2 initialAnchoredPosition;

	public Vector2 offset;

	protected override IEnumerable AwakeEx() 
	{
		rectTransform = GetComponent <RectTransform>();
		initialAnchoredPosition = rectTransform.anchoredPosition;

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
			FadeInComplete = false;
			// Resetting before every run keeps offsets from adding up over repeated runs.
			rectTransform.anchoredPosition = initialAnchoredPosition;
            if (!isVisible)
            {
				_tween = rectTransform.DOAnchorPos(offset, duration).SetDelay(delay).SetRelative().OnComplete(OnFadeOutCompleted);
            }
            else
            {
				_tween = rectTransform.DOAnchorPos(offset, duration).SetDelay(delay).From(true).OnComplete(OnFadeInCompleted);
            }
			
			if (ignoreTimeScale)
			{
				// Runs the tween on unscaled time, so it ignores Time.timeScale.
				_tween.SetUpdate(true);
			}
			RegisterAnimation();
        }
    }

	protected override void StopAnimation ()
	{
		if (_tween != null) {
			_tween.Complete();
			_tween = null;
		}
		base.StopAnimation ();
	}
}
