using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TordeRel.Replay.TordeRelReplay
{
    /// <summary>
    /// Static accessors for the parent objects of replay instances. Each parent is looked up or
    /// created on first use and then cached in a static field.
    /// </summary>
    public static class ReplayInstanceParents
    {
        
        static GameObject _levelInstanceParent;
        static GameObject _guiInstanceParent;
        public static readonly string levelReplayInstancesParentName = GameObjectHelper.GetInstanceName("LevelReplayInstances");

        public static GameObject levelInstanceParent
        {
            get
            {
                // Unity null also covers a destroyed object, so a destroyed level parent is
                // created again, with the same name, on the next access.
                if (_levelInstanceParent == null)
                {
                    _levelInstanceParent = new GameObject(levelReplayInstancesParentName);
                }

                return _levelInstanceParent;
            }
        }
        
        public static GameObject guiInstanceParent
        {
            get
            {
                if (_guiInstanceParent == null)
                {
                    // FindObjectOfType returns null when no active GuiReplayInstanceParent exists,
                    // and reading .gameObject on that null then throws.
                    _guiInstanceParent = UnityEngine.Object.FindObjectOfType<GuiReplayInstanceParent>().gameObject;
                }
                
                return _guiInstanceParent;
            }
        }
    }
}
