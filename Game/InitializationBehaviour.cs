using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TordeRel.Coroutines.CustomCoroutines;
using UnityEngine;

/// <summary>
/// A behaviour whose set-up is the coroutine AwakeEx, which may wait for the services it gets from
/// the scene. It observes those services: a service's SetChanged leads to OnServiceChanged here.
/// </summary>
public class InitializationBehaviour : MonoBehaviour
{
	readonly List<InitializationBehaviour> observers = new List<InitializationBehaviour>();
	bool isAwakeExFinished;
	bool isEnabledEx;
	bool isEveryServiceChanged;
	InitializationBehaviour changedService;

	protected virtual IEnumerable AwakeEx()
	{
		yield break;
	}

	protected virtual void OnEnableEx()
	{
	}

	protected virtual void OnDisableEx()
	{
	}

	protected virtual void OnDestroyEx()
	{
	}

	protected virtual void OnServiceChanged()
	{
	}

	void Awake()
	{
		StartCoroutine(RunAwakeEx());
	}

	/// <summary>
	/// Once AwakeEx has finished, OnServiceChanged runs once with every service counted as changed,
	/// then OnEnableEx when the behaviour is enabled.
	/// </summary>
	IEnumerable RunAwakeEx()
	{
		yield return AwakeEx();
		isAwakeExFinished = true;
		NotifyServiceChanged(null);
		if (isActiveAndEnabled)
			EnableEx();
	}

	void OnEnable()
	{
		if (isAwakeExFinished)
			EnableEx();
	}

	void EnableEx()
	{
		if (!isEnabledEx)
		{
			isEnabledEx = true;
			OnEnableEx();
		}
	}

	void OnDisable()
	{
		if (isEnabledEx)
		{
			isEnabledEx = false;
			OnDisableEx();
		}
	}

	void OnDestroy()
	{
		OnDestroyEx();
	}

	/// <summary>
	/// Finishes when all the parts have, running them one after the other.
	/// </summary>
	protected static IEnumerable WaitAll(params IEnumerable[] parts)
	{
		foreach (var part in parts)
			yield return part;
	}

	/// <summary>
	/// Assigns at once the component of the active scene objects that is or implements T (null, and an
	/// error in the log, when there is none), and returns a wait that finishes when its AwakeEx has.
	/// </summary>
	protected IEnumerable GetService<T>(out T service) where T : class
	{
		return FindService(out service, true);
	}

	/// <summary>
	/// GetService for an optional service: no error when there is none.
	/// </summary>
	protected IEnumerable TryGetService<T>(out T service) where T : class
	{
		return FindService(out service, false);
	}

	IEnumerable FindService<T>(out T service, bool isRequired) where T : class
	{
		service = FindObjectsOfType(typeof(T)).OfType<T>().FirstOrDefault();
		if (service == null && isRequired)
			Debug.LogError(GetType().Name + ": no service " + typeof(T).Name + " in the scene");

		var serviceBehaviour = service as InitializationBehaviour;
		if (serviceBehaviour == null)
			return Enumerable.Empty<object>();
		serviceBehaviour.observers.Add(this);
		return WaitForAwakeEx(serviceBehaviour);
	}

	static IEnumerable WaitForAwakeEx(InitializationBehaviour service)
	{
		while (!service.isAwakeExFinished)
			yield return null;
	}

	/// <summary>
	/// Tells the behaviours that got this service that it changed.
	/// </summary>
	protected void SetChanged()
	{
		observers.RemoveAll(observer => observer == null);
		foreach (var observer in observers.ToArray())
			observer.NotifyServiceChanged(this);
	}

	void NotifyServiceChanged(InitializationBehaviour service)
	{
		if (!isAwakeExFinished)
			return;
		var outerService = changedService;
		var outerEvery = isEveryServiceChanged;
		changedService = service;
		isEveryServiceChanged = service == null;
		try
		{
			OnServiceChanged();
		}
		finally
		{
			changedService = outerService;
			isEveryServiceChanged = outerEvery;
		}
	}

	/// <summary>
	/// In OnServiceChanged: whether this service is one that changed.
	/// </summary>
	protected bool HasChanged(InitializationBehaviour service)
	{
		return isEveryServiceChanged || changedService == service;
	}

	public CoroutineEx StartCoroutine(IEnumerable routine)
	{
		return new CoroutineEx(this, StartCoroutine(Run(routine)));
	}

	/// <summary>
	/// Runs an IEnumerable coroutine on the engine: a nested IEnumerable runs in its place.
	/// </summary>
	static IEnumerator Run(IEnumerable routine)
	{
		foreach (var item in routine)
			yield return item is IEnumerable nested ? Run(nested) : item;
	}
}
