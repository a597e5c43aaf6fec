/*
 * Inspector-editable list of named entries, each with a byte array that the inspector does not
 * show.
 */
using System.Collections.Generic;

using TordeRel;

public class Bridges : InitializationBehaviour
{
    [System.Serializable]
    public class Bridge
    {
        public string name = "";

        [UnityEngine.HideInInspector]
        public byte[] bytes;
    }

    public List<Bridge> bridges;

}
