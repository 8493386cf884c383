/*
 * Productions of one application over EntityService: listings filter by code or name, ignoring
 * case, and are ordered by code. Finding, creating, editing and deleting come unchanged from the
 * base class.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business;

public class ProductionService : EntityService<Production>, IProductionService
{
    public ProductionService(SProductionDbContext dbContext) : base(dbContext)
    {
    }

    public Task<Response> GetFilterAsync(Guid applicationId, ProductionQueryModel queryModel)
    {
        return PageAsync(SearchCodeOrName(Query(applicationId), queryModel.FullTextSearch).OrderBy(p => p.Code), queryModel);
    }
}
