// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and the yield instructions of
// coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        /// <summary>
        /// Component has only this generic GetComponent here; Unity's Component also has the Type
        /// and string forms, GetComponents, and the InChildren and InParent lookups.
        /// </summary>
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }

        internal override void DestroyNow()
        {
            gameObject.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        // Player-loop state: Awake has run, Start has run, OnEnable was the last of OnEnable/OnDisable.
        internal bool awoken;
        internal bool started;
        internal bool isEnabledState;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    Host.OnEnabledChanged(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabledState; }
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            Host.StopCoroutines(this);
            Host.Disable(this);
            if (awoken)
                Host.Send(this, "OnDestroy");
            base.DestroyNow();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity also has a string overload of StartCoroutine, which is absent here.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        /// <summary>
        /// Only a Coroutine handle stops a coroutine here; Unity's StopCoroutine also accepts the
        /// IEnumerator or a method name.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.finished = true;
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object wait;
        internal double resumeAt;
        internal int yieldFrame;
        internal bool yieldedAtEndOfFrame;
        internal bool finished;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }
}
