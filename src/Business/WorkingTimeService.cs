/*
 * Working times of one application over EntityService, listed earliest first and optionally only
 * from a start date onward.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business;

public class WorkingTimeService : EntityService<WorkingTime>, IWorkingTimeService
{
    public WorkingTimeService(SProductionDbContext dbContext) : base(dbContext)
    {
    }

    public Task<Response> GetFilterAsync(Guid applicationId, WorkingTimeQueryModel queryModel)
    {
        var query = Query(applicationId);
        // The bound is inclusive and compared as stored, without a time zone, so a record that
        // starts exactly at StartDate is listed.
        if (queryModel.StartDate.HasValue) query = query.Where(w => w.StartDate >= queryModel.StartDate.Value);
        return PageAsync(query.OrderBy(w => w.StartDate), queryModel);
    }
}
