using System.Collections;

namespace TordeRel
{
	/// <summary>
	/// Visibility from the value of an IBinding service of the scene.
	/// </summary>
	public abstract class BindingVisibility<T> : Visibility
	{
		IBinding<T> binding;

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), GetService(out binding));
		}

		protected override void OnServiceChanged()
		{
			base.OnServiceChanged();
			if (binding != null)
				SetVisible(GetVisibility(binding.Data));
		}

		protected abstract bool GetVisibility(T source);
	}
}
