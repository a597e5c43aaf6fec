using System;
using System.Collections;
using TordeRel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests that run the game's components on the engine stand-in: each test starts from
/// an empty scene and the start state of the clock and the device.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    protected static T Add<T>(string name, params Type[] components) where T : Component
    {
        return new GameObject(name, components).AddComponent<T>();
    }
}

/// <summary>A value of the scene that UI elements bind to, as the game's bindings are.</summary>
public class TestBinding<T> : InitializationBehaviour, IBinding<T>
{
    T data;

    public T Data
    {
        get { return data; }
        set { data = value; SetChanged(); }
    }
}
