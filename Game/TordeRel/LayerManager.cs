using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The UI layers: each child of this object is a layer, and each child of a layer is one of its
	/// states, of which one is shown at a time.
	/// </summary>
	public class LayerManager : MonoBehaviour
	{
		/// <summary>
		/// Shows the named state of the named layer and hides the layer's other states.
		/// </summary>
		public void Set(string layer, string state)
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform layerTransform = transform.GetChild(i);
				if (layerTransform.name != layer)
					continue;
				for (int j = 0; j < layerTransform.childCount; j++)
				{
					GameObject stateObject = layerTransform.GetChild(j).gameObject;
					stateObject.SetActive(stateObject.name == state);
				}
			}
		}
	}
}
