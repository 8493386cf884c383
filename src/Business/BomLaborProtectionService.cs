/*
 * Serves labour-protection bills of material over EntityService: a header in BomLaborProtections
 * and lines in BomLaborProtectionDetails, linked only by BomLaborProtectionId. Listing and saving
 * are scoped to an application, but lookup and deletion go by header id alone. Saving upserts the
 * header through the base class, then replaces all of its lines in one transaction.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.SProduction.Business;

/// <summary>
/// Labour-protection bills of material: a header and its details, saved and deleted together.
/// </summary>
public class BomLaborProtectionService : EntityService<BomLaborProtection>, IBomLaborProtectionService
{
    public BomLaborProtectionService(SProductionDbContext dbContext) : base(dbContext)
    {
    }

    public Task<Response> GetFilterAsync(Guid applicationId, BomlaborProtectionRequestModel request)
    {
        // The query is projected to the view model before PageAsync pages it, so only Id, Code and
        // Name are read, ordered by code.
        return PageAsync(SearchCodeOrName(Query(applicationId), request.FullTextSearch).OrderBy(b => b.Code)
            .Select(b => new BomlaborProtectionViewModel { Id = b.Id, Code = b.Code, Name = b.Name }), request);
    }

    public async Task<Response> FindAsync(Guid id)
    {
        var header = await DbContext.BomLaborProtections.FindAsync(id);
        if (header == null) return NotFound(id);
        var details = await DbContext.BomLaborProtectionDetails.Where(d => d.BomLaborProtectionId == id).ToListAsync();
        return new ResponseObject<BomlaborProtectionResponseModel>
        {
            Data = new BomlaborProtectionResponseModel { Header = header, Details = details }
        };
    }

    /// <summary>
    /// Saves the header and replaces its details with the given ones.
    /// </summary>
    public async Task<Response> SaveAsync(Guid applicationId, BomLaborProtection header, List<BomLaborProtectionDetail> details, Guid userId)
    {
        // If any step throws before CommitAsync, disposing the uncommitted transaction rolls back
        // the header write, the line delete and the line insert together.
        await using var transaction = await DbContext.Database.BeginTransactionAsync();
        await SaveAsync(applicationId, header, userId);
        await DbContext.BomLaborProtectionDetails.Where(d => d.BomLaborProtectionId == header.Id).ExecuteDeleteAsync();
        // Each incoming line is pointed at the saved header, whatever header id it carried; an
        // empty list leaves the header with no lines.
        details.ForEach(d => d.BomLaborProtectionId = header.Id);
        DbContext.AddRange(details);
        await DbContext.SaveChangesAsync();
        await transaction.CommitAsync();
        return new ResponseObject<BomlaborProtectionViewModel>
        {
            Data = new BomlaborProtectionViewModel { Id = header.Id, Code = header.Code, Name = header.Name }
        };
    }

    public async Task<Response> DeleteManyAsync(Guid[] ids)
    {
        // Lines are deleted before their headers. Ids that match nothing are skipped, and true is
        // answered either way.
        await DbContext.BomLaborProtectionDetails.Where(d => ids.Contains(d.BomLaborProtectionId)).ExecuteDeleteAsync();
        await DbContext.BomLaborProtections.Where(b => ids.Contains(b.Id)).ExecuteDeleteAsync();
        return new ResponseObject<bool> { Data = true };
    }
}
