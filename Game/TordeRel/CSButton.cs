using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TordeRel
{
	/// <summary>
	/// A click on the UI button of this object calls OnClicked.
	/// </summary>
	[RequireComponent(typeof(Button))]
	public abstract class CSButton : InitializationBehaviour
	{
		protected override IEnumerable AwakeEx()
		{
			yield return base.AwakeEx();
			GetComponent<Button>().onClick.AddListener(OnClicked);
		}

		protected abstract void OnClicked();
	}
}
