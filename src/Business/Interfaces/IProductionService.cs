/*
 * Contract for the productions of one application, implemented by ProductionService through
 * EntityService. Creating and editing are separate calls, and EditAsync answers 404 when the id is
 * not in that application.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business.Interfaces;

public interface IProductionService
{
    Task<Response> GetFilterAsync(Guid applicationId, ProductionQueryModel queryModel);
    Task<Response> FindAsync(Guid applicationId, Guid id);
    Task<Response> CreateAsync(Guid applicationId, Production model, Guid userId);
    Task<Response> EditAsync(Guid applicationId, Production model, Guid userId);
    Task<Response> DeleteManyAsync(Guid applicationId, Guid[] ids);
}
