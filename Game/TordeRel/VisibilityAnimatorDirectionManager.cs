/*
 * Holds the in and out direction strings as public fields, and AwakeEx defers entirely to the base
 * initialization sequence.
 */
using System.Collections;

namespace TordeRel
{
    public class VisibilityAnimatorDirectionManager : InitializationBehaviour
    {
        public string InDirection;

        public string OutDirection;

        protected override IEnumerable AwakeEx()
        {
            return base.AwakeEx();
        }
    }
}
