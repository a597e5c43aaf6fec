// Stand-in for the AVPro Movie Capture plugin's native library: it loads, and lists the AVI video
// codecs that the host says this machine has.
namespace RenderHeads.Media.AVProMovieCapture
{
    public class NativePlugin
    {
        /// <summary>Stand-in only: the host sets the AVI video codecs of the machine (none by default).</summary>
        public static string[] hostAVIVideoCodecs = new string[0];

        public static bool Init()
        {
            return true;
        }

        public static int GetNumAVIVideoCodecs()
        {
            return hostAVIVideoCodecs.Length;
        }

        public static string GetAVIVideoCodecName(int index)
        {
            return hostAVIVideoCodecs[index];
        }
    }
}
