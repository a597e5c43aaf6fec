// Stand-in for the Unity engine: the Transform hierarchy and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            // World position and rotation are kept, but localScale is left unchanged, so the world
            // scale can change; Unity's SetParent keeps the world scale too.
            position = worldPosition;
            rotation = worldRotation;
            if (wasActive != gameObject.activeInHierarchy)
                Host.OnActivationChanged(gameObject, !wasActive);
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? local : parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = (parent == null ? point : parent.InverseTransformPoint(point)) - localPosition;
            local = Quaternion.Inverse(localRotation) * local;
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
            parent = other.parent;
            children.AddRange(other.children);
            if (parent != null)
                parent.children[parent.children.IndexOf(other)] = this;
            foreach (var child in children)
                child.parent = this;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This is kept apart from localPosition here; in Unity, setting anchoredPosition moves the
        /// local position.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
    }
}
