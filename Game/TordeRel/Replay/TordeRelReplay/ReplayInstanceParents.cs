using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TordeRel.Replay.TordeRelReplay
{
    /// <summary>
    /// Lazily created parents shared by every replay instance, so spawned replay objects stay
    /// grouped instead of cluttering the scene root.
    /// </summary>
    public static class ReplayInstanceParents
    {
        
        static GameObject _level;
        static GameObject _gui;
        public static readonly string levelReplayInstancesParentName = GameObjectHelper.GetInstanceName("LevelReplayInstances");

        public static GameObject levelInstanceParent
        {
            get
            {
                // Unity's null check also catches a destroyed object, so a parent lost on scene
                // unload is recreated on next access.
                if (_level == null)
                {
                    _level = new GameObject(levelReplayInstancesParentName);
                }

                return _level;
            }
        }
        
        public static GameObject guiInstanceParent
        {
            get
            {
                if (_gui == null)
                {
                    // Requires a GuiReplayInstanceParent in the scene; without one the lookup
                    // returns null and reading gameObject throws.
                    _gui = UnityEngine.Object.FindObjectOfType<GuiReplayInstanceParent>().gameObject;
                }
                
                return _gui;
            }
        }
    }
}
