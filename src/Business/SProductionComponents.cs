/*
 * Wires the production module into dependency injection. It registers the PostgreSQL context from
 * the SProductionDb connection string, one scoped service per interface, and a startup filter that
 * migrates the database before the rest of the pipeline is configured. The timestamp switch is set
 * here, before any context is used.
 */
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.DB;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.SProduction.Business;

public static class SProductionComponents
{
    public static IServiceCollection RegisterSProductionComponents(this IServiceCollection services, IConfiguration configuration)
    {
        // Dates are saved as they are sent, with or without a zone, into columns without a time zone.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        services.AddDbContext<SProductionDbContext>(options =>
            options.UseNpgsql(configuration.GetConnectionString("SProductionDb")));
        // Scoped services share the per-request SProductionDbContext, so calls within one request
        // share its change tracking and transactions.
        services.AddScoped<IProductionService, ProductionService>();
        services.AddScoped<IWorkCenterService, WorkCenterService>();
        services.AddScoped<IWorkingTimeService, WorkingTimeService>();
        services.AddScoped<INoteBookService, NoteBookService>();
        services.AddScoped<IBomLaborProtectionService, BomLaborProtectionService>();
        return services.AddTransient<IStartupFilter, MigrateOnStart>();
    }

    /// <summary>
    /// Applies the pending migrations when the program starts.
    /// </summary>
    private class MigrateOnStart : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next)
        {
            return app =>
            {
                // A scope is created because the context is registered as scoped and
                // ApplicationServices is the root provider. Migrate runs synchronously before
                // next, so the remaining configuration waits for it.
                using (var scope = app.ApplicationServices.CreateScope())
                    scope.ServiceProvider.GetRequiredService<SProductionDbContext>().Database.Migrate();
                next(app);
            };
        }
    }
}
