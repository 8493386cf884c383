// Stand-in for the maker's framework (GALREVAN.Framework.ApiUtils): configuration, API versioning, common services
// and Swagger, set up with the served libraries.
using System.Reflection;
using Asp.Versioning;
using GALREVAN.Framework.ApiUtils.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi;

namespace GALREVAN.Framework.ApiUtils;

public static class ApiUtilsExtensions
{
    public static IConfigurationBuilder CreateDefaultConfigurationBuilder(this IConfigurationBuilder builder, IHostEnvironment env)
    {
        return builder
            .AddJsonFile("appsettings.json", optional: false, reloadOnChange: true)
            .AddJsonFile($"appsettings.{env.EnvironmentName}.json", optional: true, reloadOnChange: true)
            .AddEnvironmentVariables();
    }

    public static IConfigurationBuilder CreateDefaultConfigurationBuilder(this IHostEnvironment env)
    {
        return new ConfigurationBuilder().SetBasePath(env.ContentRootPath).CreateDefaultConfigurationBuilder(env);
    }

    public static IServiceCollection RegisterApiVersioningComponents(this IServiceCollection services)
    {
        services.AddApiVersioning(options => options.DefaultApiVersion = new ApiVersion(1, 0))
            .AddMvc()
            .AddApiExplorer(options =>
            {
                options.GroupNameFormat = "'v'VVV";
                options.SubstituteApiVersionInUrl = true;
            });
        return services;
    }

    public static IServiceCollection RegisterCommonServiceComponents(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddControllers();
        services.AddHttpContextAccessor();
        return services.AddScoped<IHttpRequestHelper, HttpRequestHelper>();
    }

    public static IServiceCollection RegisterSwaggerServiceComponents(this IServiceCollection services, IConfiguration configuration, Assembly assembly)
    {
        return services.AddSwaggerGen(options =>
        {
            options.SwaggerDoc("v1", new OpenApiInfo { Title = assembly.GetName().Name, Version = "v1" });
            options.IncludeXmlComments(assembly);
        });
    }

    public static IApplicationBuilder UseSwaggerConfig(this IApplicationBuilder app, IConfiguration configuration)
    {
        app.UseSwagger();
        return app.UseSwaggerUI(options => options.SwaggerEndpoint("/swagger/v1/swagger.json", "v1"));
    }

    public static IApplicationBuilder UseCommonConfig(this IApplicationBuilder app)
    {
        return app.UseRouting();
    }
}
