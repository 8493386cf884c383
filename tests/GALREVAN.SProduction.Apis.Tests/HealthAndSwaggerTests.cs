/*
 * Checks the plain-text health endpoints and that the generated Swagger document lists a route
 * from each controller area.
 */
using Microsoft.AspNetCore.Mvc.Testing;

namespace GALREVAN.SProduction.Apis.Tests;

public class HealthAndSwaggerTests : ApiTest
{
    public HealthAndSwaggerTests(WebApplicationFactory<Program> factory) : base(factory)
    {
    }

    [Fact]
    public async Task HealthChecksAnswerVersionAndMigrations()
    {
        Assert.Equal("Hello, I'm Warehouse - v1.0.0.0", await Client.GetStringAsync("/v1.0/health/check"));
        // The dbcheck text, double space included, expects exactly one migration, and that one
        // applied.
        Assert.Equal("Migration total 1,  applied 1, pending 0.", await Client.GetStringAsync("/v1/health/dbcheck"));
    }

    [Fact]
    public async Task SwaggerDescribesTheVersionedRoutes()
    {
        var paths = (await SendAsync(HttpMethod.Get, "/swagger/v1/swagger.json")).GetProperty("paths");
        // Swagger lists paths with the short /v1 prefix, while the requests in the other tests use
        // /v1.0.
        foreach (var path in new[] { "/v1/production", "/v1/work-center/check-code-available/{code}", "/v1/bom-labor-protection",
                     "/v1/working-time/{id}", "/v1/notebook/delete/many" })
            Assert.True(paths.TryGetProperty(path, out _), path);
        Assert.Contains("swagger-ui", await Client.GetStringAsync("/swagger/index.html"));
    }
}
