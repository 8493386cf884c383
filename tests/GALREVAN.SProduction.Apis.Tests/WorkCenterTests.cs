/*
 * Runs the shared round trip for work centers and checks the code-availability lookup.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

public class WorkCenterTests : ApiTest
{
    private const string Route = "/v1.0/work-center";

    public WorkCenterTests(WebApplicationFactory<Program> factory) : base(factory)
    {
    }

    [Fact]
    public Task RoundTrip()
    {
        // The lowercase hall matches only the edited name Cutting hall.
        return RoundTripAsync(Route, new { code = "WC-1", name = "Cutting" }, new { code = "WC-2", name = "Sewing" },
            new { code = "WC-1", name = "Cutting hall" }, "name", "?queryString={\"FullTextSearch\":\"hall\"}");
    }

    [Fact]
    public async Task CodeIsAvailableUnlessAnotherWorkCenterHoldsIt()
    {
        var id = Id(await SendAsync(HttpMethod.Post, Route, new { code = "WC-7", name = "Packing" }));

        // WC-7 is held, so it is unavailable; passing the holder's own id excludes that record, so
        // the same code counts as available, as does the unused WC-8.
        Assert.False((await SendAsync(HttpMethod.Get, $"{Route}/check-code-available/WC-7")).GetProperty("data").GetBoolean());
        Assert.True((await SendAsync(HttpMethod.Get, $"{Route}/check-code-available/WC-7?id={id}")).GetProperty("data").GetBoolean());
        Assert.True((await SendAsync(HttpMethod.Get, $"{Route}/check-code-available/WC-8")).GetProperty("data").GetBoolean());
    }
}
