namespace TordeRel
{
	/// <summary>
	/// A value that UI elements bind to.
	/// </summary>
	public interface IBinding<T>
	{
		T Data { get; }
	}
}
