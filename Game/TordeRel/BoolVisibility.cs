/*
 * Passes the bound bool through unchanged as the visibility result.
 */
namespace TordeRel
{
    public class BoolVisibility : BindingVisibility<bool>
    {
        protected override bool GetVisibility(bool source)
        {
            return source;
        }
    }
}
