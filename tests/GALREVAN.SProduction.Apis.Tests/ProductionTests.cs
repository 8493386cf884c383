/*
 * Covers production records: the shared round trip, 404 answers for unknown ids, a 500 with a
 * message for an unparsable queryString, paging against the filtered total, and scoping of records
 * by applicationId.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

public class ProductionTests : ApiTest
{
    private const string Route = "/v1.0/production";

    public ProductionTests(WebApplicationFactory<Program> factory) : base(factory)
    {
    }

    [Fact]
    public Task RoundTrip()
    {
        return RoundTripAsync(Route, new { code = "P-1", name = "Gloves", quantity = 2.5 }, new { code = "P-2", name = "Boots", quantity = 1 },
            new { code = "P-1", name = "Safety gloves", quantity = 3 }, "name", "?queryString={\"fullTextSearch\":\"SAFETY\"}");
    }

    [Fact]
    public async Task UnknownIdAnswers404()
    {
        var id = Guid.NewGuid();
        await SendAsync(HttpMethod.Get, $"{Route}/{id}", expected: HttpStatusCode.NotFound);
        // The error body repeats the status in its code field.
        var edited = await SendAsync(HttpMethod.Put, $"{Route}/{id}", new { code = "P-9" }, HttpStatusCode.NotFound);
        Assert.Equal(404, edited.GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task MalformedQueryStringAnswers500WithMessage()
    {
        // The queryString value is not valid JSON, so the request must fail with a non-empty
        // message.
        var response = await SendAsync(HttpMethod.Get, Route + "?queryString={bad", expected: HttpStatusCode.InternalServerError);
        Assert.False(string.IsNullOrEmpty(response.GetProperty("message").GetString()));
    }

    [Fact]
    public async Task PageHoldsPageSizeRecordsWhileTotalCountCountsTheFilteredSet()
    {
        foreach (var code in new[] { "A-3", "A-1", "B-1", "A-2" })
            await SendAsync(HttpMethod.Post, Route, new { code, name = "Item " + code });

        // The lowercase a- matches A-1, A-2 and A-3 but not B-1, so with two per page the second
        // page holds a single record.
        var page = await SendAsync(HttpMethod.Get, Route + "?currentPage=2&pageSize=2&queryString={\"FullTextSearch\":\"a-\"}");

        // totalCount is the filtered count, 3, not the size of the page.
        Assert.Equal(3, page.GetProperty("totalCount").GetInt32());
        Assert.Equal("A-3", Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("code").GetString());
    }

    [Fact]
    public async Task OtherApplicationsRecordsAreListedOnlyThroughApplicationId()
    {
        var otherApplication = Guid.NewGuid();
        var id = Id(await SendAsync(HttpMethod.Post, $"{Route}?applicationId={otherApplication}", new { code = "O-1" }));

        // A record posted under another applicationId is hidden from the default list and from GET
        // by id.
        Assert.Empty(ListedIds(await SendAsync(HttpMethod.Get, Route)));
        await SendAsync(HttpMethod.Get, $"{Route}/{id}", expected: HttpStatusCode.NotFound);
        Assert.Equal(new[] { id }, ListedIds(await SendAsync(HttpMethod.Get, $"{Route}?applicationId={otherApplication}")));
    }
}
