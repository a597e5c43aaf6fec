/*
 * Stores the in and out direction strings as public fields, adding no behaviour.
 */
namespace TordeRel
{
    public class VisibilityScreenAnimatorDirectionManager : InitializationBehaviour
    {
        public string InDirection;

        public string OutDirection;
    }
}
