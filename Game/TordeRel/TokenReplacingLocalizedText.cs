using System.Collections;
using UnityEngine.UI;

namespace TordeRel
{
	/// <summary>
	/// A Text whose token is replaced by the service's value, each time the service changes. The text
	/// the object starts with is the template.
	/// </summary>
	public abstract class TokenReplacingLocalizedText<T> : InitializationBehaviour where T : class
	{
		public string token = "{value}";

		T service;
		Text text;
		string template;

		protected override IEnumerable AwakeEx()
		{
			text = GetComponent<Text>();
			template = text.text;
			yield return WaitAll(base.AwakeEx(), GetService(out service));
		}

		protected override void OnServiceChanged()
		{
			base.OnServiceChanged();
			if (service == null)
				return;
			string serviceString;
			GetValueString(service, out serviceString);
			text.text = template.Replace(token, serviceString);
		}

		protected abstract void GetValueString(T service, out string serviceString);
	}
}
