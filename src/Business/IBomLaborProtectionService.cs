/*
 * Contract that BomLaborProtectionService fulfils. Its FindAsync and DeleteManyAsync take only
 * ids, with no application id.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Models;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business;

public interface IBomLaborProtectionService
{
    Task<Response> GetFilterAsync(Guid applicationId, BomlaborProtectionRequestModel request);
    Task<Response> FindAsync(Guid id);
    Task<Response> SaveAsync(Guid applicationId, BomLaborProtection header, List<BomLaborProtectionDetail> details, Guid userId);
    Task<Response> DeleteManyAsync(Guid[] ids);
}
