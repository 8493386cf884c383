/*
 * EF Core context whose six DbSets map by convention to the tables that the Initial migration
 * creates. EntityService reaches them generically through Set<TEntity>, and
 * BomLaborProtectionService through the named properties.
 */
using GALREVAN.SProduction.Entities;
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.SProduction.DB;

public class SProductionDbContext : DbContext
{
    public SProductionDbContext(DbContextOptions<SProductionDbContext> options) : base(options)
    {
    }

    public DbSet<WorkCenter> WorkCenters { get; set; }
    public DbSet<Production> Productions { get; set; }
    public DbSet<WorkingTime> WorkingTimes { get; set; }
    public DbSet<NoteBook> NoteBooks { get; set; }
    public DbSet<BomLaborProtection> BomLaborProtections { get; set; }
    public DbSet<BomLaborProtectionDetail> BomLaborProtectionDetails { get; set; }
}
