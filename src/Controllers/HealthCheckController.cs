/*
 * Provides two probes. One answers with the running assembly's version. The other reads EF Core's
 * migration metadata to report how many migrations the assembly defines, how many the database
 * records as applied, and how many remain.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.SProduction.DB;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Reflection;
using System.Linq;

namespace GALREVAN.SProduction.Apis.Controllers;

[ApiController]
[ApiVersion("1.0")]
[Route("v{api-version:apiVersion}/health")]
public class HealthCheckController : ControllerBase
{

    private readonly SProductionDbContext _dbContext;
    public HealthCheckController(SProductionDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    // GET: v{version}/health/check
    [HttpGet("check")]
    public IActionResult IsAlive()
    {
        // If the assembly has no version, the null-conditional yields null and the text simply
        // ends after "v".
        return Ok("Hello, I'm Warehouse - v" + Assembly.GetExecutingAssembly().GetName().Version?.ToString());
    }

    // GET: v{version}/health/dbcheck
    [HttpGet("dbcheck")]
    public IActionResult IsDbAlive()
    {
        var migrationsAssembly = _dbContext.GetService<IMigrationsAssembly>();
        var historyRepository = _dbContext.GetService<IHistoryRepository>();

        var totalMigrations = migrationsAssembly.Migrations.Keys;
        var appliedMigrations = historyRepository.GetAppliedMigrations().Select(r => r.MigrationId);
        // Pending is a set difference by migration id, so ids applied in the database but absent
        // from the assembly are not counted. For example, with 10 defined and 8 of them applied,
        // it reports 2.
        var pendingMigrations = totalMigrations.Except(appliedMigrations);

        return Ok($"Migration total {totalMigrations.Count()},  applied {appliedMigrations.Count()}, pending {pendingMigrations.Count()}.");
    }
}
