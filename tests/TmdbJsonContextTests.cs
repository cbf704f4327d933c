/*
 * Checks that TmdbJsonContext turns sample TMDB payloads into typed responses. The first six tests
 * each feed one payload kind through its metadata and assert the mapped values, including
 * snake_case keys such as release_date landing on properties such as ReleaseDate. The later tests
 * pin the rules the types keep: which keys must be present, which values may be null, and how an
 * omitted list differs from an explicit null.
 */
using System.Text.Json;
using Wavee.Local.Enrichment;
using Xunit;

namespace Wavee.Local.Tests;

public class TmdbJsonContextTests
{
    /// <summary>
    /// Every test reads through this one default instance, so all of them use the same metadata and
    /// options.
    /// </summary>
    private static readonly TmdbJsonContext Context = TmdbJsonContext.Default;

    // ─── One test a payload ──────────────────────────────────────────────────

    [Fact]
    public void ReadsMovieSearchResponse()
    {
        var response = JsonSerializer.Deserialize(
            """{"page":1,"results":[{"id":603,"title":"The Matrix","release_date":"1999-03-30","vote_average":8.2}],"total_results":1,"total_pages":1}""",
            Context.TmdbMovieSearchResponse)!;

        var movie = Assert.Single(response.Results);
        // Tuples compare element by element, so one assertion covers every field, and the date is
        // compared as the text "1999-03-30".
        Assert.Equal((603, "The Matrix", "1999-03-30", 8.2), (movie.Id, movie.Title, movie.ReleaseDate, movie.VoteAverage));
        // The expected values are in the order page, total_results, total_pages; all three are 1
        // in this payload.
        Assert.Equal((1, 1, 1), (response.Page, response.TotalResults, response.TotalPages));
    }

    [Fact]
    public void ReadsTvSearchResponse()
    {
        var response = JsonSerializer.Deserialize(
            """{"page":1,"results":[{"id":1396,"name":"Breaking Bad","original_name":"Breaking Bad","first_air_date":"2008-01-20"}],"total_results":1,"total_pages":1}""",
            Context.TmdbTvSearchResponse)!;

        var show = Assert.Single(response.Results);
        Assert.Equal((1396, "Breaking Bad", "Breaking Bad", "2008-01-20"), (show.Id, show.Name, show.OriginalName, show.FirstAirDate));
    }

    [Fact]
    public void ReadsMovieDetailsWithGenresAndCredits()
    {
        var movie = JsonSerializer.Deserialize(
            """
            {"id":603,"title":"The Matrix","original_title":"The Matrix","runtime":136,
             "genres":[{"id":28,"name":"Action"}],
             "credits":{"cast":[{"id":6384,"name":"Keanu Reeves","character":"Neo","order":0}],
                        "crew":[{"id":9339,"name":"Lana Wachowski","job":"Director","department":"Directing"}]}}
            """,
            Context.TmdbMovieDetailsResponse)!;

        Assert.Equal((603, "The Matrix", 136), (movie.Id, movie.Title, movie.Runtime));
        // This equality with a newly built TmdbGenre holds only if the type compares by value.
        Assert.Equal(new TmdbGenre(28, "Action"), Assert.Single(movie.Genres!));
        // Credits is nullable on the type, so the test asserts it is present before reading Cast.
        var cast = Assert.Single(movie.Credits!.Cast);
        Assert.Equal(("Keanu Reeves", "Neo", 0), (cast.Name, cast.Character, cast.Order));
        var crew = Assert.Single(movie.Credits.Crew);
        Assert.Equal(("Director", "Directing"), (crew.Job, crew.Department));
    }

    [Fact]
    public void ReadsTvDetailsWithSeasonSummaries()
    {
        var show = JsonSerializer.Deserialize(
            """
            {"id":1396,"name":"Breaking Bad","number_of_seasons":5,"number_of_episodes":62,
             "seasons":[{"id":3572,"season_number":1,"name":"Season 1","episode_count":7,"air_date":"2008-01-20"}],
             "episode_run_time":[45,47]}
            """,
            Context.TmdbTvDetailsResponse)!;

        Assert.Equal(("Breaking Bad", 5, 62), (show.Name, show.NumberOfSeasons, show.NumberOfEpisodes));
        var season = Assert.Single(show.Seasons);
        Assert.Equal((1, "Season 1", 7, "2008-01-20"), (season.SeasonNumber, season.Name, season.EpisodeCount, season.AirDate));
        // Both run times from episode_run_time are kept, in payload order.
        Assert.Equal([45, 47], show.EpisodeRunTime!);
    }

    [Fact]
    public void ReadsSeasonWithEpisodes()
    {
        var season = JsonSerializer.Deserialize(
            """{"id":3572,"name":"Season 1","season_number":1,"episodes":[{"id":62085,"episode_number":1,"name":"Pilot","still_path":"/p.jpg","runtime":58}]}""",
            Context.TmdbSeasonResponse)!;

        Assert.Equal(("Season 1", 1), (season.Name, season.SeasonNumber));
        var episode = Assert.Single(season.Episodes);
        Assert.Equal((1, "Pilot", "/p.jpg", 58), (episode.EpisodeNumber, episode.Name, episode.StillPath, episode.Runtime));
    }

    [Fact]
    public void ReadsPerson()
    {
        var person = JsonSerializer.Deserialize(
            """{"id":6384,"name":"Keanu Reeves","biography":"Actor.","birthday":"1964-09-02","place_of_birth":"Beirut, Lebanon","known_for_department":"Acting"}""",
            Context.TmdbPersonResponse)!;

        Assert.Equal(("Keanu Reeves", "Actor.", "1964-09-02"), (person.Name, person.Biography, person.Birthday));
        Assert.Equal(("Beirut, Lebanon", "Acting"), (person.PlaceOfBirth, person.KnownForDepartment));
    }

    // ─── Rules the payloads rest on ──────────────────────────────────────────

    [Fact]
    public void PayloadMissingARequiredKeyThrows()
    {
        // Each payload leaves out keys that the full payloads above carry, so the target type must
        // treat at least one of them as required. Search without results throws. Movie details
        // with original_title but no title throws, which differs from search results, where a null
        // title is accepted.
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize("""{"page":1}""", Context.TmdbMovieSearchResponse));
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize("""{"id":603,"original_title":"The Matrix"}""", Context.TmdbMovieDetailsResponse));
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize("""{"id":1396,"name":"Breaking Bad"}""", Context.TmdbTvDetailsResponse));
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize("""{"id":3572,"name":"Season 1"}""", Context.TmdbSeasonResponse));
    }

    [Fact]
    public void MovieSearchResultWithNullTitleParses()
    {
        // This passes even though page and the totals are missing and title is null, so only
        // results is required here and Title accepts null.
        var response = JsonSerializer.Deserialize("""{"results":[{"id":603,"title":null}]}""", Context.TmdbMovieSearchResponse)!;

        Assert.Null(Assert.Single(response.Results).Title);
    }

    [Fact]
    public void CreditsLackingAKeyGiveAnEmptyListButAnExplicitNullStaysNull()
    {
        // In this credits object, cast is an explicit null and crew is left out entirely.
        var credits = JsonSerializer.Deserialize(
            """{"id":603,"title":"The Matrix","original_title":"The Matrix","credits":{"cast":null}}""",
            Context.TmdbMovieDetailsResponse)!.Credits!;

        // The omitted crew key keeps its default, an empty list, while the null written for cast
        // replaces that default.
        Assert.Empty(credits.Crew);
        Assert.Null(credits.Cast);
    }
}
