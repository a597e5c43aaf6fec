/*
 * Slides a RectTransform off or onto the screen. The direction comes from the direction manager
 * service on each call, and the offsets are scaled by the UI scale service. Hiding moves relative
 * to the anchored position captured in AwakeEx. Showing starts displaced and returns to that
 * position. Each direction has its own ease. Starting a run registers the animation and calls
 * CallFadeStarted, and the tween's completion reports the result.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using TordeRel;
using System.Collections.Generic;

public class VisibilityRectTweener2 : VisibilityAnimator
{
	[SerializeField]
	private float duration = 0.2f;
	[SerializeField]
	private float delay;

    public float horizontalOffset = 1000;
    public float verticalOffset = 1000;

    public Ease inEaseType = Ease.InQuad;
    public Ease outEaseType = Ease.OutQuad;

    private Tween _tween;
	private RectTransform rectTransform;
	private Vector2 initialAnchoredPosition;
    private VisibilityScreenAnimatorDirectionManager directionManager;
    private DetectScreenBasedUIScale uiScaler;
    

    protected override IEnumerable AwakeEx() 
	{
		rectTransform = GetComponent <RectTransform>();
		initialAnchoredPosition = rectTransform.anchoredPosition;

        // The services must be resolved before the offsets can be scaled.
        yield return WaitAll(
            base.AwakeEx(),
            GetService(out directionManager),
            GetService(out uiScaler)
        );

        if (uiScaler != null)
        {
            // The offsets are scaled in place once; for example, 1000 with a scale factor of 0.5
            // becomes 500.
            horizontalOffset *= uiScaler.ScaleFactor;
            verticalOffset *= uiScaler.ScaleFactor;
        }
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
			rectTransform.anchoredPosition = initialAnchoredPosition;

            // A direction string that matches no case leaves the offset at zero, so the tween runs
            // for its duration without moving and still completes.
            Vector2 offset = Vector2.zero;
            string direction = "";
            if (!isVisible)
			{
                direction = directionManager.OutDirection;
                if (direction == "ToRight") offset.x = horizontalOffset;
                else if (direction == "ToLeft") offset.x = -horizontalOffset;
                else if (direction == "ToTop") offset.y = verticalOffset;
                else if (direction == "ToBottom") offset.y = -verticalOffset;

                // SetRelative makes the offset a displacement from the reset position.
                _tween = rectTransform.DOAnchorPos(offset, duration).SetDelay(delay).SetRelative().SetEase(outEaseType).OnComplete(OnFadeOutCompleted);
			}
			else
			{
                direction = directionManager.InDirection;
                if (direction == "FromRight") offset.x = horizontalOffset;
                else if (direction == "FromLeft") offset.x = -horizontalOffset;
                else if (direction == "FromTop") offset.y = verticalOffset;
                else if (direction == "FromBottom") offset.y = -verticalOffset;

                // From(true) starts at the position plus the offset and moves back to the reset
                // position.
                _tween = rectTransform.DOAnchorPos(offset, duration).From(true).SetDelay(delay).SetEase(inEaseType).OnComplete(OnFadeInCompleted);
			}
			RegisterAnimation();
            CallFadeStarted();
		}
	}

	protected override void StopAnimation()
	{
		if (_tween != null)
		{
			// Jumps the tween to its end position before the base class ends the animation.
			_tween.Complete();
			_tween = null;
		}
		base.StopAnimation();
	}
}
