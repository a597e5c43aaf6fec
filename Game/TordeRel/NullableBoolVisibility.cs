/*
 * Returns the bound nullable bool's value, and throws InvalidOperationException when the source is
 * null.
 */
namespace TordeRel
{
    public class NullableBoolVisibility : BindingVisibility<bool?>
    {
        protected override bool GetVisibility(bool? source)
        {
            return source.Value;
        }
    }
}
