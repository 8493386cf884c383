/*
 * Exercises the BOM labor protection endpoints end to end: Bom builds a header with a details
 * list, and ProductIds reads the detail product ids back out of a GET response. One test follows
 * create, read, search and bulk delete, then queries the database directly for leftover detail
 * rows. The other checks that a PUT replaces the detail list rather than adding to it.
 */
using System.Net;
using System.Text.Json;
using GALREVAN.SProduction.DB;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.SProduction.Apis.Tests;

public class BomLaborProtectionTests : ApiTest
{
    private const string Route = "/v1.0/bom-labor-protection";
    /// <summary>
    /// Kept so the delete test can open a DI scope and query the database behind the API.
    /// </summary>
    private readonly WebApplicationFactory<Program> _factory;

    public BomLaborProtectionTests(WebApplicationFactory<Program> factory) : base(factory)
    {
        _factory = factory;
    }

    private static object Bom(string name, params Guid[] productIds)
    {
        // Every detail gets quantity 2, and the header code is always BOM-1.
        return new { header = new { code = "BOM-1", name }, details = productIds.Select(productId => new { productId, quantity = 2 }) };
    }

    private static Guid[] ProductIds(JsonElement found)
    {
        return found.GetProperty("data").GetProperty("details").EnumerateArray().Select(d => d.GetProperty("productId").GetGuid()).ToArray();
    }

    [Fact]
    public async Task RoundTripDeletesTheDetailsWithTheHeader()
    {
        var products = new[] { Guid.NewGuid(), Guid.NewGuid() };
        var saved = await SendAsync(HttpMethod.Post, Route, Bom("Welder kit", products));
        var id = Id(saved);
        // The POST response holds name directly under data, while the GET below nests it under
        // data.header.
        Assert.Equal("Welder kit", saved.GetProperty("data").GetProperty("name").GetString());

        var found = await SendAsync(HttpMethod.Get, $"{Route}/{id}");
        Assert.Equal("Welder kit", found.GetProperty("data").GetProperty("header").GetProperty("name").GetString());
        // Both sides are sorted so the check does not depend on the order the details come back
        // in.
        Assert.Equal(products.Order(), ProductIds(found).Order());
        Assert.Equal(new[] { id }, ListedIds(await SendAsync(HttpMethod.Get, Route + "?queryString={\"FullTextSearch\":\"WELDER\"}")));

        await SendAsync(HttpMethod.Post, $"{Route}/delete/many", new[] { id });
        await SendAsync(HttpMethod.Get, $"{Route}/{id}", expected: HttpStatusCode.NotFound);
        using var scope = _factory.Services.CreateScope();
        // Queries detail rows by their header id, since the 404 above only shows that the header
        // is gone.
        Assert.False(scope.ServiceProvider.GetRequiredService<SProductionDbContext>().BomLaborProtectionDetails.Any(d => d.BomLaborProtectionId == id));
    }

    [Fact]
    public async Task UpdateReplacesTheDetails()
    {
        var id = Id(await SendAsync(HttpMethod.Post, Route, Bom("Welder kit", Guid.NewGuid(), Guid.NewGuid())));
        var product = Guid.NewGuid();

        await SendAsync(HttpMethod.Put, $"{Route}/{id}", Bom("Welder kit v2", product));

        var found = await SendAsync(HttpMethod.Get, $"{Route}/{id}");
        Assert.Equal("Welder kit v2", found.GetProperty("data").GetProperty("header").GetProperty("name").GetString());
        // Exactly one id is expected: the two original details must be gone, not kept beside the
        // new one.
        Assert.Equal(new[] { product }, ProductIds(found));
    }
}
