/*
 * Records that System.Text.Json fills from TMDB responses through the source-generated context,
 * whose snake_case-lower policy maps each PascalCase property to its JSON key, for example
 * TotalResults to total_results and PosterPath to poster_path. Search responses wrap one page of
 * results, while season, TV and movie detail responses nest episodes, season summaries, genres and
 * credits. The credits record is shared by movie and TV details. Members marked required must
 * appear in the JSON or deserialization throws, whereas absent optional members stay null or
 * default to zero.
 */
using System.Text.Json.Serialization;

namespace Wavee.Local.Enrichment;

// ─── Search responses ────────────────────────────────────────────────────────

internal sealed record TmdbMovieSearchResponse
{
    public int Page { get; init; }
    /// <summary>
    /// Being required, a payload without a results key fails to deserialize instead of yielding a
    /// null list.
    /// </summary>
    public required IReadOnlyList<TmdbMovieResult> Results { get; init; }
    public int TotalResults { get; init; }
    public int TotalPages { get; init; }
}

internal sealed record TmdbMovieResult
{
    public int Id { get; init; }
    public string? Title { get; init; }  // May be null for search results
    public string? OriginalTitle { get; init; }
    public string? Overview { get; init; }
    public string? Tagline { get; init; }
    /// <summary>
    /// Dates are kept as the raw JSON string; no date parsing happens in these records.
    /// </summary>
    public string? ReleaseDate { get; init; }
    public string? PosterPath { get; init; }
    public string? BackdropPath { get; init; }
    /// <summary>
    /// An absent vote_average leaves 0, which cannot be told apart from a real zero rating.
    /// </summary>
    public double VoteAverage { get; init; }
    public int? Runtime { get; init; }
    public List<TmdbGenre>? Genres { get; init; }
    /// <summary>
    /// The explicit name equals what the naming policy already produces, so it pins the key to
    /// "credits" even if the property is renamed.
    /// </summary>
    [JsonPropertyName("credits")]
    public TmdbMovieCredits? Credits { get; init; }
}

internal sealed record TmdbTvSearchResponse
{
    public int Page { get; init; }
    public required IReadOnlyList<TmdbTvResult> Results { get; init; }
    public int TotalResults { get; init; }
    public int TotalPages { get; init; }
}

internal sealed record TmdbTvResult
{
    public int Id { get; init; }
    /// <summary>
    /// The null! initializer only satisfies the nullability checker; since the member is not
    /// required, a missing name leaves null here at runtime.
    /// </summary>
    public string Name { get; init; } = null!;
    public string OriginalName { get; init; } = null!;
    public string? Overview { get; init; }
    public string? FirstAirDate { get; init; }
    public string? PosterPath { get; init; }
    public string? BackdropPath { get; init; }
    public double VoteAverage { get; init; }
}

// ─── Season details ──────────────────────────────────────────────────────────

internal sealed record TmdbSeasonResponse
{
    public int Id { get; init; }
    public required string Name { get; init; }
    public int SeasonNumber { get; init; }
    public string? Overview { get; init; }
    public string? PosterPath { get; init; }
    /// <summary>
    /// Required like the season name, so a season payload lacking either episodes or name throws.
    /// </summary>
    public required IReadOnlyList<TmdbEpisodeResult> Episodes { get; init; }
}

internal sealed record TmdbEpisodeResult
{
    public int Id { get; init; }
    public int EpisodeNumber { get; init; }
    public required string Name { get; init; }
    public string? Overview { get; init; }
    public string? StillPath { get; init; }
    public string? AirDate { get; init; }
    public int? Runtime { get; init; }
    public double VoteAverage { get; init; }
}

// ─── Shared types ────────────────────────────────────────────────────────────

internal sealed record TmdbGenre(int Id, string Name);

internal sealed record TmdbMovieCredits
{
    /// <summary>
    /// Settable and defaulting to empty collections, so an omitted cast or crew key gives an empty
    /// list rather than null.
    /// </summary>
    public IReadOnlyList<TmdbCastMember> Cast { get; set; } = [];
    public IReadOnlyList<TmdbCrewMember> Crew { get; set; } = [];
}

internal sealed record TmdbCastMember
{
    public int Id { get; init; }
    public string Name { get; init; } = null!;
    public string Character { get; init; } = null!;
    public string? ProfilePath { get; init; }
    public int Order { get; init; }
}

internal sealed record TmdbCrewMember
{
    public int Id { get; init; }
    public string Name { get; init; } = null!;
    public string Job { get; init; } = null!;
    public string Department { get; init; } = null!;
    public string? ProfilePath { get; init; }
}

// ─── Person (for on-demand actor bio) ───────────────────────────────────────

internal sealed record TmdbPersonResponse
{
    public int Id { get; init; }
    public string? Name { get; init; }
    public string? Biography { get; init; }
    public string? Birthday { get; init; }
    public string? Deathday { get; init; }
    public string? PlaceOfBirth { get; init; }
    public string? ProfilePath { get; init; }
    /// <summary>
    /// Matches the key the snake_case policy would derive, so the attribute changes nothing today
    /// but fixes the key against renames.
    /// </summary>
    [JsonPropertyName("known_for_department")]
    public string? KnownForDepartment { get; init; }
}

// ─── TV detail response ──────────────────────────────────────────────────────

internal sealed record TmdbTvDetailsResponse
{
    public int Id { get; init; }
    public string? Name { get; init; }
    public string? OriginalName { get; init; }
    public string? Overview { get; init; }
    public string? Tagline { get; init; }
    public string? FirstAirDate { get; init; }
    public string? PosterPath { get; init; }
    public string? BackdropPath { get; init; }
    public double VoteAverage { get; init; }
    public int NumberOfSeasons { get; init; }
    public int NumberOfEpisodes { get; init; }
    /// <summary>
    /// Required, so a details payload without a seasons array is rejected during deserialization.
    /// </summary>
    public required IReadOnlyList<TmdbSeasonSummary> Seasons { get; init; }
    public List<TmdbGenre>? Genres { get; init; }
    /// <summary>
    /// A list because the JSON carries several runtimes; it may be null when absent or empty when
    /// the array has no entries.
    /// </summary>
    public List<int>? EpisodeRunTime { get; init; }
    [JsonPropertyName("credits")]
    public TmdbMovieCredits? Credits { get; init; }
}

internal sealed record TmdbSeasonSummary
{
    public int Id { get; init; }
    public int SeasonNumber { get; init; }
    public required string Name { get; init; }
    public string? Overview { get; init; }
    public string? PosterPath { get; init; }
    public int EpisodeCount { get; init; }
    public string? AirDate { get; init; }
}

// ─── Movie detail response ───────────────────────────────────────────────────

internal sealed record TmdbMovieDetailsResponse
{
    public int Id { get; init; }
    /// <summary>
    /// Unlike the nullable title on search results, the detail title and original title are
    /// required and throw when missing.
    /// </summary>
    public required string Title { get; init; }
    public required string OriginalTitle { get; init; }
    public string? Overview { get; init; }
    public string? Tagline { get; init; }
    public string? ReleaseDate { get; init; }
    public string? PosterPath { get; init; }
    public string? BackdropPath { get; init; }
    public int? Runtime { get; init; }
    public double VoteAverage { get; init; }
    public List<TmdbGenre>? Genres { get; init; }
    public TmdbMovieCredits? Credits { get; init; }
}
