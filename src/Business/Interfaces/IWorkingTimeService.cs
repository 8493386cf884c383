/*
 * Contract for the working times of one application, implemented by WorkingTimeService; its
 * listings filter by start date rather than by text.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business.Interfaces;

public interface IWorkingTimeService
{
    Task<Response> GetFilterAsync(Guid applicationId, WorkingTimeQueryModel queryModel);
    Task<Response> FindAsync(Guid applicationId, Guid id);
    Task<Response> SaveAsync(Guid applicationId, WorkingTime model, Guid userId);
    Task<Response> DeleteManyAsync(Guid applicationId, Guid[] ids);
}
