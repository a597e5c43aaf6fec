/*
 * A ScriptableObject asset holding a serializable list that pairs string ids with AudioClips.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.Replay.TordeRelReplay
{
    [System.Serializable]
    public class AudioClipIdPair
    {
        public string id;
        public AudioClip audioClip;
    }
    
    public class ReplayAudioClips : ScriptableObject
    {
        public List<AudioClipIdPair> audioClipIds = new List<AudioClipIdPair>();
    }
}
