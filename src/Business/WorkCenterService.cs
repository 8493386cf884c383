/*
 * Work centres of one application over EntityService: listings by code or name are ordered by
 * code, and two checks tell whether a code is already taken.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business;

public class WorkCenterService : EntityService<WorkCenter>, IWorkCenterService
{
    public WorkCenterService(SProductionDbContext dbContext) : base(dbContext)
    {
    }

    public Task<Response> GetFilterAsync(Guid applicationId, WorkCenterQueryModel queryModel)
    {
        return PageAsync(SearchCodeOrName(Query(applicationId), queryModel.FullTextSearch).OrderBy(w => w.Code), queryModel);
    }

    public bool CheckExistCode(Guid applicationId, string code)
    {
        // Uses exact SQL equality, which is case-sensitive under PostgreSQL's default collation,
        // and runs synchronously.
        return Query(applicationId).Any(w => w.Code == code);
    }

    /// <summary>
    /// Whether another work centre than the one with this id holds the code.
    /// </summary>
    public bool CheckExistCode(Guid applicationId, string code, Guid id)
    {
        // Passing a record's own id lets it keep its code. If record 1 holds code A, checking A
        // against id 1 answers false, and against id 2 answers true.
        return Query(applicationId).Any(w => w.Code == code && w.Id != id);
    }
}
