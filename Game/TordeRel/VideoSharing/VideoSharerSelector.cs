/*
 * An initialization behaviour whose subclasses decide which IVideoSharer to hand out.
 */
namespace TordeRel.VideoSharing
{
    public abstract class VideoSharerSelector : InitializationBehaviour
    {
        public abstract IVideoSharer GetVideoSharer();
    }
}
