// Stand-in for the Unity engine: camera, renderer and assets. Nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? _aspect;

        public float fieldOfView { get; set; } = 60f;

        public float aspect
        {
            get { return _aspect ?? Screen.width / (float)Screen.height; }
            set { _aspect = value; }
        }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
                {
                    if (camera.isActiveAndEnabled && camera.tag == "MainCamera")
                        return camera;
                }
                return null;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationCurve
    {
    }
}
