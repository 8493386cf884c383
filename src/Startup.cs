/*
 * Configures the service. The constructor builds a configuration of its own from the environment.
 * ConfigureServices passes that configuration to each module registration, and Configure uses it
 * to set up Swagger and logging middleware before mapping attribute-routed controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALREVAN.BaseCategory.Business;
using GALREVAN.BaseService.Business;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.LoggingConfiguration;
using GALREVAN.Framework.Logging.Business;
using GALREVAN.PIM.Business;
using System.Reflection;
using GALREVAN.SProduction.Business;
using GALREVAN.SWarehouse.Business;
using Microsoft.AspNetCore.Http;

namespace GALREVAN.SProduction.Apis;

public class Startup
{
    public Startup(IWebHostEnvironment env)
    {
        var builder = env.CreateDefaultConfigurationBuilder()
            .AddJsonFile("connectionString.json", optional: true, reloadOnChange: true);

        // User secrets are added last and only in development, so there they override values from
        // the JSON files.
        if (env.IsDevelopment()) builder.AddUserSecrets<Startup>();

        Configuration = builder.Build();
    }

    public IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        services.RegisterSProductionComponents(Configuration);
        services.RegisterApiVersioningComponents();
        services.RegisterCommonServiceComponents(Configuration);
        services.RegisterSwaggerServiceComponents(Configuration, Assembly.GetExecutingAssembly());

        services.RegisterSequenceServiceComponents(Configuration);
        services.RegisterLoggingComponents(Configuration);
        services.RegisterBaseServiceComponents(Configuration);
        services.RegisterBaseCategoryComponents(Configuration);
        services.RegisterWarehouseComponents(Configuration);
        services.RegisterPIMServiceComponents(Configuration);
    }

    /// <summary>
    /// ASP.NET Core resolves the extra IHttpContextAccessor parameter from the container, so one of
    /// the registrations in ConfigureServices must provide it or startup fails.
    /// </summary>
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHttpContextAccessor contextAccessor)
    {
        // This is registered first so it can render exceptions thrown by all middleware added
        // after it.
        if (env.IsDevelopment()) app.UseDeveloperExceptionPage();

        app.UseSwaggerConfig(Configuration);
        app.UseFrameworkLogging(Configuration, contextAccessor);
        app.UseCommonConfig();

        app.UseEndpoints(endpoints => endpoints.MapControllers());
    }
}
