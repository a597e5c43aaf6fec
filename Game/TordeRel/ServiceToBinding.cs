using System.Collections;

namespace TordeRel
{
	/// <summary>
	/// A binding whose Data comes from a service, taken again each time the service changes.
	/// </summary>
	public abstract class ServiceToBinding<TService, TData> : InitializationBehaviour, IBinding<TData> where TService : class
	{
		TService service;

		public TData Data { get; private set; }

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), GetService(out service));
		}

		protected override void OnServiceChanged()
		{
			base.OnServiceChanged();
			if (service != null)
			{
				Data = GetData(service);
				SetChanged();
			}
		}

		protected abstract TData GetData(TService source);
	}
}
