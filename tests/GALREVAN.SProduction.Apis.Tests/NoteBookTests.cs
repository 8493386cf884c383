/*
 * Runs the shared round-trip scenario for notebooks; the search term matches the edited title
 * Shift handover but neither Shift notes nor Stock.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

public class NoteBookTests : ApiTest
{
    public NoteBookTests(WebApplicationFactory<Program> factory) : base(factory)
    {
    }

    [Fact]
    public Task RoundTrip()
    {
        return RoundTripAsync("/v1.0/notebook", new { title = "Shift notes", content = "All fine" }, new { title = "Stock", content = "Low" },
            new { title = "Shift handover", content = "Machine 2 stopped" }, "title", "?queryString={\"FullTextSearch\":\"HANDOVER\"}");
    }
}
