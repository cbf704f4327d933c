/*
 * Picks the metadata for one payload kind from the first argument, reads all of standard input
 * through it and writes it back out with the same metadata, so the output holds only the fields
 * that type captured.
 */
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Wavee.Local.Enrichment;

// Reads a TMDB payload of the given kind from standard input and writes back what was parsed.
JsonTypeInfo? typeInfo = args.FirstOrDefault() switch
{
    "movie-search" => TmdbJsonContext.Default.TmdbMovieSearchResponse,
    "tv-search" => TmdbJsonContext.Default.TmdbTvSearchResponse,
    "season" => TmdbJsonContext.Default.TmdbSeasonResponse,
    "tv-details" => TmdbJsonContext.Default.TmdbTvDetailsResponse,
    "movie-details" => TmdbJsonContext.Default.TmdbMovieDetailsResponse,
    "person" => TmdbJsonContext.Default.TmdbPersonResponse,
    _ => null,
};

// A missing or unknown kind exits with code 2, which keeps it apart from the parse-failure code 1.
if (typeInfo is null)
{
    Console.Error.WriteLine("KIND is one of: movie-search, tv-search, season, tv-details, movie-details, person");
    return 2;
}

try
{
    var parsed = JsonSerializer.Deserialize(Console.In.ReadToEnd(), typeInfo);
    Console.WriteLine(JsonSerializer.Serialize(parsed, typeInfo));
    return 0;
}
catch (JsonException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}
