/*
 * Contract for the notebooks of one application, implemented by NoteBookService; saving takes a
 * NoteBookModel and creates or updates by its Id.
 */
using GALREVAN.Framework.ApiUtils.Responses;

namespace GALREVAN.SProduction.Business.Interfaces;

public interface INoteBookService
{
    Task<Response> GetFilterAsync(Guid applicationId, NoteBookQueryModel queryModel);
    Task<Response> FindAsync(Guid applicationId, Guid id);
    Task<Response> SaveAsync(Guid applicationId, NoteBookModel model, Guid userId);
    Task<Response> DeleteManyAsync(Guid applicationId, Guid[] ids);
}
