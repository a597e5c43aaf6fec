/*
 * Records one GameObject into a serialized track. The constructor stores the object, its track and
 * its options, and builds a ReplayComponents set for it. Each Record(time) call widens the track's
 * key range and then passes the same time to every component recorder, in list order.
 */
using System;
using UnityEngine;

namespace TordeRel.Replay.TordeRelReplay
{
    [Serializable]
    public class GameObjectTrackRecorder
    {
        string name;
        GameObject gameObject;
        ReplayComponents replayComponents;
        
        Serialization.GameObjectTrack _gameObjectTrack;
        public Serialization.GameObjectTrack gameObjectTrack { get { return _gameObjectTrack; } private set { _gameObjectTrack = value ; } }
        protected GameObjectTrackPlayer.RecordingOptions recordingOptions;

        public GameObjectTrackRecorder(GameObject gameObject, Serialization.GameObjectTrack gameObjectTrack, GameObjectTrackPlayer.RecordingOptions recordingOptions, bool globalTransforms)
        {
            this.name = gameObject.name;
            this.gameObject = gameObject;
            this.gameObjectTrack = gameObjectTrack;
            this.recordingOptions = recordingOptions;
            this.replayComponents = new ReplayComponents(gameObject, gameObjectTrack, recordingOptions, globalTransforms, null);
        }

        public void Record(float time)
        {
            // Unity's overloaded equality treats a destroyed GameObject as null, so once the
            // object is destroyed, Record does nothing.
            if (gameObject == null)
                return;

            // firstKey is written only while hasKeyframes is false, but lastKey is overwritten on
            // every call.
            if (!gameObjectTrack.hasKeyframes)
                gameObjectTrack.firstKey = time;
            gameObjectTrack.lastKey = time;

            var components = this.replayComponents.replayComponents;

            for (int i = 0; i < components.Count; i++)
                components[i].Record(time);
        }

        public bool HasGameObject(GameObject gameObject)
        {
            return this.gameObject == gameObject;
        }
    }
}
