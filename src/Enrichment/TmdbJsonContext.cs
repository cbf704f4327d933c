using System.Text.Json.Serialization;

namespace Wavee.Local.Enrichment;

/// <summary>
/// Source generation context for AOT-compatible TMDB JSON serialization.
/// Property names use snake_case to match TMDB API format.
/// </summary>
[JsonSerializable(typeof(TmdbMovieSearchResponse))]
[JsonSerializable(typeof(TmdbTvSearchResponse))]
[JsonSerializable(typeof(TmdbSeasonResponse))]
[JsonSerializable(typeof(TmdbTvDetailsResponse))]
[JsonSerializable(typeof(TmdbMovieDetailsResponse))]
[JsonSerializable(typeof(TmdbPersonResponse))]
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.SnakeCaseLower)]
internal partial class TmdbJsonContext : JsonSerializerContext
{
}
