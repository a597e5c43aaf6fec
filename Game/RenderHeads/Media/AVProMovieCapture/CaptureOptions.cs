/*
 * Declares the enums for capture settings: stop condition, image sequence format, file writer kind
 * and stereo packing.
 */
namespace RenderHeads.Media.AVProMovieCapture
{
    public enum StopMode
    {
        None,
        FramesEncoded,
        SecondsEncoded,
        SecondsElapsed
    };

    public enum ImageSequenceFormat
    {
        /// <summary>
        /// Pinned to zero, so PNG is this enum's default value.
        /// </summary>
        PNG = 0,
    };

    public enum FileWriterType
    {
        AVI,
        MediaFoundation,
        PNG,
    };

    public enum StereoPacking
    {
        None,
        TopBottom,
        LeftRight
    };
}
