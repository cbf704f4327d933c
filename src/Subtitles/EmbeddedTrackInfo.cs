namespace Wavee.Local.Subtitles;

/// <summary>
/// Describes a single audio or subtitle stream discovered inside a container
/// (e.g. a Matroska <c>.mkv</c>).
/// </summary>
/// <param name="Kind">Whether the stream is audio or subtitle.</param>
/// <param name="StreamIndex">
/// 0-based index scoped to the stream kind — the Nth audio stream (or Nth
/// subtitle stream).
/// </param>
/// <param name="Language">
/// Language code when the container tagged one (e.g. <c>"en"</c>,
/// <c>"es"</c>, <c>"ja"</c>). <c>null</c> for untagged streams.
/// </param>
/// <param name="Label">
/// Human-readable display label for the track.
/// </param>
/// <param name="Codec">
/// Short codec identifier (e.g. <c>"aac"</c>, <c>"ac3"</c>, <c>"subrip"</c>,
/// <c>"pgs"</c>).
/// </param>
/// <param name="IsDefault">
/// Whether the container flagged this as the default track of its kind.
/// </param>
public sealed record EmbeddedTrackInfo(
    EmbeddedTrackKind Kind,
    int StreamIndex,
    string? Language,
    string Label,
    string? Codec,
    bool IsDefault);

/// <summary>
/// Kind of an <see cref="EmbeddedTrackInfo"/> entry — either an audio or a
/// subtitle stream.
/// </summary>
public enum EmbeddedTrackKind
{
    /// <summary>
    /// Audio has value 0, so an uninitialised EmbeddedTrackKind reads as Audio. StreamIndex counts
    /// within each kind, so a stream is identified only by Kind and StreamIndex together.
    /// </summary>
    Audio,
    /// <summary>
    /// Subtitle streams are numbered from 0 separately from audio streams.
    /// </summary>
    Subtitle,
}
