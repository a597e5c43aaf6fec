/*
 * Gives true for even bound integers: 4 gives true, -3 gives false.
 */
namespace TordeRel
{
    public class IsEvenIntVisibility : BindingVisibility<int>
    {
        protected override bool GetVisibility(int source)
        {
            return source % 2 == 0;
        }
    }
}
