/*
 * Reports a show or hide as finished after a timed wait, without animating anything.
 * StartAnimation starts the Faker coroutine only when no animation is running. Faker waits one
 * frame, then waits the delay plus the duration multiplied by the current time scale, and then
 * raises fade-in or fade-out completion. If the pauser service changes while a wait is pending,
 * the wait restarts from the beginning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TordeRel;
using TordeRel.Coroutines;
using CustomCoroutines = TordeRel.Coroutines.CustomCoroutines;

public class FakeVisibilityRectTweener : VisibilityAnimator 
{
	[SerializeField]
	private float delay;
	[SerializeField]
	private float duration = 0.2f;

	private Pauser pauser;
	private CustomCoroutines.CoroutineEx FakerCoroutine;
	private bool visible;

	protected override IEnumerable AwakeEx () {
		yield return WaitAll (
			base.AwakeEx (),
			TryGetService(out pauser)
		);
	}

	public override void StartAnimation (bool isVisible)
	{
		if(!IsAnimating)
		{
			FadeInComplete = false;
			visible = isVisible;

			FakerCoroutine = StartCoroutine( Faker(duration + delay, isVisible) );
		}
	}

	private IEnumerable Faker(float sec, bool isVisible)
	{
		yield return new WaitForEndOfFrame();
		// WaitForSeconds already counts scaled time, so at a time scale of 0.5 a 0.2 s total
		// becomes 0.1 scaled seconds.
		sec *= Time.timeScale;
		yield return new WaitForSeconds(sec);
		// Cleared before completion is raised, so OnServiceChanged stops restarting a wait that
		// has ended.
		FakerCoroutine = null;
		if (isVisible)
			OnFadeInCompleted();
		else
			OnFadeOutCompleted();
	}

	protected override void OnServiceChanged (){
		base.OnServiceChanged ();
		if (pauser && HasChanged(pauser) && FakerCoroutine != null) {
			FakerCoroutine.Stop ();
			FakerCoroutine = StartCoroutine (Faker (duration + delay, visible));
		}
	}
}
