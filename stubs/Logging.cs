// Plain stand-in for the suite's central logging (GALREVAN.Framework.LoggingConfiguration, GALREVAN.Framework.Logging.Business):
// each request's method, path and status go to the ordinary ILogger.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GALREVAN.Framework.LoggingConfiguration
{
    public static class LoggingConfigurationExtensions
    {
        public static IConfigurationBuilder AddLogging(this IConfigurationBuilder builder)
        {
            return builder;
        }

        public static IApplicationBuilder UseFrameworkLogging(this IApplicationBuilder app, IConfiguration configuration, IHttpContextAccessor contextAccessor)
        {
            var logger = app.ApplicationServices.GetRequiredService<ILoggerFactory>().CreateLogger("GALREVAN.Framework.Logging");
            return app.Use(async (context, next) =>
            {
                await next();
                logger.LogInformation("{Method} {Path} answered {StatusCode}", context.Request.Method, context.Request.Path, context.Response.StatusCode);
            });
        }
    }
}

namespace GALREVAN.Framework.Logging.Business
{
    public static class LoggingBusinessExtensions
    {
        public static IServiceCollection RegisterLoggingComponents(this IServiceCollection services, IConfiguration configuration)
        {
            return services;
        }
    }
}
