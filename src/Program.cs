/*
 * Starts the web host. Main builds and runs the host returned by CreateHostBuilder, which layers
 * the configuration sources and hands service and pipeline setup to Startup.
 */
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.LoggingConfiguration;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace GALREVAN.SProduction.Apis;

public class Program
{
    public static void Main(string[] args)
    {
        CreateHostBuilder(args)
            .Build()
            .Run();
    }

    public static IHostBuilder CreateHostBuilder(string[] args)
    {
        return Host.CreateDefaultBuilder(args)
            .ConfigureAppConfiguration(
                (hostingContext, config) =>
                {
                    var env = hostingContext.HostingEnvironment;
                    // connectionString.json is optional and is reloaded when it changes. Because
                    // it is added after the default sources, its keys win over theirs for the same
                    // name.
                    config
                        .CreateDefaultConfigurationBuilder(env)
                        .AddJsonFile("connectionString.json", optional: true, reloadOnChange: true)
                        .AddLogging();
                })
            .ConfigureWebHostDefaults(
                webBuilder =>
                {
                    _ = webBuilder.UseStartup<Startup>();
                });
    }
}
