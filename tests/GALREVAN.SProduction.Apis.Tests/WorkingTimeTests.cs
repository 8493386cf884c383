/*
 * Runs the shared round trip for working times, filtering by startDate, and checks that the filter
 * takes dates both with and without a UTC zone.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

public class WorkingTimeTests : ApiTest
{
    private const string Route = "/v1.0/working-time";

    public WorkingTimeTests(WebApplicationFactory<Program> factory) : base(factory)
    {
    }

    [Fact]
    public Task RoundTrip()
    {
        // The filter startDate=2026-12-02 keeps Late on the 5th and drops Early on the 1st.
        return RoundTripAsync(Route, new { name = "Late", startDate = "2026-12-05T14:00:00", endDate = "2026-12-05T22:00:00" },
            new { name = "Early", startDate = "2026-12-01T06:00:00", endDate = "2026-12-01T14:00:00" },
            new { name = "Late shift", startDate = "2026-12-05T14:00:00", endDate = "2026-12-05T22:00:00" }, "name",
            "?startDate=2026-12-02");
    }

    [Fact]
    public async Task StartDateFilterTakesDatesWithAndWithoutZone()
    {
        var night = Id(await SendAsync(HttpMethod.Post, Route, new { name = "Night", startDate = "2026-12-03T22:00:00Z", endDate = "2026-12-04T06:00:00Z" }));
        var morning = Id(await SendAsync(HttpMethod.Post, Route, new { name = "Morning", startDate = "2026-12-01T08:00:00", endDate = "2026-12-01T12:00:00" }));

        // Filtering at the night shift's exact start keeps it and drops the morning on the 1st.
        Assert.Equal(new[] { night }, ListedIds(await SendAsync(HttpMethod.Get, Route + "?startDate=2026-12-03T22:00:00Z")));
        // Unfiltered, morning comes first although night was posted first, matching ascending
        // start dates.
        Assert.Equal(new[] { morning, night }, ListedIds(await SendAsync(HttpMethod.Get, Route)));
    }
}
