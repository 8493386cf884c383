/*
 * Notebooks of one application over EntityService: listings search only the title, ignoring case,
 * and are ordered by title. Saving turns a NoteBookModel into an entity for the base upsert.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Business;

public class NoteBookService : EntityService<NoteBook>, INoteBookService
{
    public NoteBookService(SProductionDbContext dbContext) : base(dbContext)
    {
    }

    public Task<Response> GetFilterAsync(Guid applicationId, NoteBookQueryModel queryModel)
    {
        var query = Query(applicationId);
        var text = queryModel.FullTextSearch;
        if (!string.IsNullOrEmpty(text)) query = query.Where(n => n.Title.ToLower().Contains(text.ToLower()));
        return PageAsync(query.OrderBy(n => n.Title), queryModel);
    }

    public Task<Response> SaveAsync(Guid applicationId, NoteBookModel model, Guid userId)
    {
        // Only Id, Title and Content are copied. The base SaveAsync sets the application and user
        // ids, and it keeps the stored creator on update.
        return SaveAsync(applicationId, new NoteBook { Id = model.Id, Title = model.Title, Content = model.Content }, userId);
    }
}
