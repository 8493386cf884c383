using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

/// <summary>
/// One program for all tests, so that the database is migrated once.
/// </summary>
[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<WebApplicationFactory<Program>>
{
}

/// <summary>
/// A client signed in as a new user of a new application, so each test sees only its own records.
/// </summary>
[Collection("api")]
public abstract class ApiTest
{
    protected readonly HttpClient Client;
    protected readonly Guid ApplicationId = Guid.NewGuid();

    protected ApiTest(WebApplicationFactory<Program> factory)
    {
        Client = factory.CreateClient();
        Client.DefaultRequestHeaders.Add("X-User-Id", Guid.NewGuid().ToString());
        Client.DefaultRequestHeaders.Add("X-Application-Id", ApplicationId.ToString());
    }

    /// <summary>
    /// Sends the request, checks its status and answers the response's JSON.
    /// </summary>
    protected async Task<JsonElement> SendAsync(HttpMethod method, string url, object body = null,
        HttpStatusCode expected = HttpStatusCode.OK)
    {
        var request = new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) };
        var response = await Client.SendAsync(request);
        Assert.Equal(expected, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    protected static Guid Id(JsonElement response)
    {
        return response.GetProperty("data").GetProperty("id").GetGuid();
    }

    protected static Guid[] ListedIds(JsonElement response)
    {
        return response.GetProperty("data").EnumerateArray().Select(r => r.GetProperty("id").GetGuid()).ToArray();
    }

    /// <summary>
    /// Creates two records, finds and updates the first, lists with listQuery (which must match the updated first
    /// record only), deletes both and finds the first gone.
    /// </summary>
    protected async Task RoundTripAsync(string route, object first, object second, object update, string field,
        string listQuery)
    {
        var firstId = Id(await SendAsync(HttpMethod.Post, route, first));
        var secondId = Id(await SendAsync(HttpMethod.Post, route, second));
        Assert.Equal(firstId, Id(await SendAsync(HttpMethod.Get, $"{route}/{firstId}")));
        var updated = await SendAsync(HttpMethod.Put, $"{route}/{firstId}", update);
        Assert.Equal(JsonSerializer.SerializeToElement(update).GetProperty(field).GetString(),
            updated.GetProperty("data").GetProperty(field).GetString());
        Assert.Equal(new[] { firstId }, ListedIds(await SendAsync(HttpMethod.Get, route + listQuery)));
        await SendAsync(HttpMethod.Post, $"{route}/delete/many", new[] { firstId, secondId });
        await SendAsync(HttpMethod.Get, $"{route}/{firstId}", expected: HttpStatusCode.NotFound);
        Assert.Empty(ListedIds(await SendAsync(HttpMethod.Get, route)));
    }
}
