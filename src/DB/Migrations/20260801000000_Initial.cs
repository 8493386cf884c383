/*
 * Builds the schema with raw PostgreSQL statements. Five tables share the EntityBase columns and
 * add their own, while BomLaborProtectionDetails holds only its key, header link, product and
 * quantity. Down drops all six tables in one statement.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace GALREVAN.SProduction.DB.Migrations;

/// <summary>
/// Creates every table of SProductionDbContext; dates are kept without a time zone.
/// </summary>
[DbContext(typeof(SProductionDbContext))]
[Migration("20260801000000_Initial")]
public class Initial : Migration
{
    /// <summary>
    /// Matches EntityBase: every id column is uuid, and only Id is a key, so ApplicationId has no
    /// index or constraint.
    /// </summary>
    private const string RecordColumns =
        "\"Id\" uuid PRIMARY KEY, \"ApplicationId\" uuid NOT NULL, \"CreatedByUserId\" uuid NOT NULL, \"LastModifiedByUserId\" uuid NOT NULL";

    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.Sql($"CREATE TABLE \"WorkCenters\" ({RecordColumns}, \"Code\" text, \"Name\" text)");
        migrationBuilder.Sql($"CREATE TABLE \"Productions\" ({RecordColumns}, \"Code\" text, \"Name\" text, \"Quantity\" numeric NOT NULL)");
        // The timestamp without time zone columns go with the legacy Npgsql timestamp switch that
        // is set at registration.
        migrationBuilder.Sql($"CREATE TABLE \"WorkingTimes\" ({RecordColumns}, \"Name\" text, " +
            "\"StartDate\" timestamp without time zone NOT NULL, \"EndDate\" timestamp without time zone NOT NULL)");
        migrationBuilder.Sql($"CREATE TABLE \"NoteBooks\" ({RecordColumns}, \"Title\" text, \"Content\" text)");
        migrationBuilder.Sql($"CREATE TABLE \"BomLaborProtections\" ({RecordColumns}, \"Code\" text, \"Name\" text)");
        // No foreign key ties a line to its header, so keeping lines and headers together is left
        // to BomLaborProtectionService.
        migrationBuilder.Sql("CREATE TABLE \"BomLaborProtectionDetails\" (\"Id\" uuid PRIMARY KEY, \"BomLaborProtectionId\" uuid NOT NULL, " +
            "\"ProductId\" uuid NOT NULL, \"Quantity\" numeric NOT NULL)");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.Sql("DROP TABLE \"WorkCenters\", \"Productions\", \"WorkingTimes\", \"NoteBooks\", " +
            "\"BomLaborProtections\", \"BomLaborProtectionDetails\"");
    }
}
