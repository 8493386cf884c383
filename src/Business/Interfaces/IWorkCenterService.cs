/*
 * Contract for the work centres of one application. Besides upsert and paging, two checks tell
 * whether a code is taken; the three-argument check ignores the record with the given id.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business.Interfaces;

public interface IWorkCenterService
{
    Task<Response> GetFilterAsync(Guid applicationId, WorkCenterQueryModel queryModel);
    Task<Response> FindAsync(Guid applicationId, Guid id);
    Task<Response> SaveAsync(Guid applicationId, WorkCenter model, Guid userId);
    Task<Response> DeleteManyAsync(Guid applicationId, Guid[] ids);
    bool CheckExistCode(Guid applicationId, string code);
    bool CheckExistCode(Guid applicationId, string code, Guid id);
}
