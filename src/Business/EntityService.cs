/*
 * Generic data access for one application's records: every lookup, edit and bulk delete filters on
 * ApplicationId through Query, so another application's record reads as missing. Derived services
 * build their listings by passing Query, filtered and ordered, into PageAsync. Writes answer the
 * stored entity in a ResponseObject, or a 404 from NotFound.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Business;
using GALREVAN.SProduction.DB;
using GALREVAN.SProduction.Entities;
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.SProduction.Business;

/// <summary>
/// Finds, saves and deletes one application's records of TEntity; the services build on it.
/// </summary>
public abstract class EntityService<TEntity> where TEntity : EntityBase
{
    protected readonly SProductionDbContext DbContext;

    protected EntityService(SProductionDbContext dbContext)
    {
        DbContext = dbContext;
    }

    protected IQueryable<TEntity> Query(Guid applicationId)
    {
        return DbContext.Set<TEntity>().Where(e => e.ApplicationId == applicationId);
    }

    private Task<TEntity> FindEntityAsync(Guid applicationId, Guid id)
    {
        return Query(applicationId).FirstOrDefaultAsync(e => e.Id == id);
    }

    public async Task<Response> FindAsync(Guid applicationId, Guid id)
    {
        var entity = await FindEntityAsync(applicationId, id);
        return entity == null ? NotFound(id) : new ResponseObject<TEntity> { Data = entity };
    }

    public async Task<Response> CreateAsync(Guid applicationId, TEntity model, Guid userId)
    {
        // The application and the creator always come from the arguments and overwrite whatever
        // the model carried; EF Core fills in a Guid.Empty key when the entity is added.
        model.ApplicationId = applicationId;
        model.CreatedByUserId = userId;
        DbContext.Add(model);
        await DbContext.SaveChangesAsync();
        return new ResponseObject<TEntity> { Data = model };
    }

    public async Task<Response> EditAsync(Guid applicationId, TEntity model, Guid userId)
    {
        var entity = await FindEntityAsync(applicationId, model.Id);
        return entity == null ? NotFound(model.Id) : await UpdateAsync(entity, model, userId);
    }

    private async Task<Response> UpdateAsync(TEntity entity, TEntity model, Guid userId)
    {
        // Copying the stored application and creator onto the model stops SetValues from
        // overwriting them with what the caller sent, because SetValues copies every scalar
        // property by name.
        model.ApplicationId = entity.ApplicationId;
        model.CreatedByUserId = entity.CreatedByUserId;
        model.LastModifiedByUserId = userId;
        DbContext.Entry(entity).CurrentValues.SetValues(model);
        await DbContext.SaveChangesAsync();
        return new ResponseObject<TEntity> { Data = entity };
    }

    /// <summary>
    /// Updates the record that the model's Id names, or adds the model as a new record.
    /// </summary>
    public async Task<Response> SaveAsync(Guid applicationId, TEntity model, Guid userId)
    {
        // An Id that is not in this application, Guid.Empty included, leads to CreateAsync; an Id
        // that is found leads to UpdateAsync.
        var entity = await FindEntityAsync(applicationId, model.Id);
        return entity == null ? await CreateAsync(applicationId, model, userId) : await UpdateAsync(entity, model, userId);
    }

    public async Task<Response> DeleteManyAsync(Guid applicationId, Guid[] ids)
    {
        // A single DELETE runs in the database without loading or tracking the rows. Ids of other
        // applications are untouched, and true is answered even when nothing was deleted.
        await Query(applicationId).Where(e => ids.Contains(e.Id)).ExecuteDeleteAsync();
        return new ResponseObject<bool> { Data = true };
    }

    protected static Response NotFound(Guid id)
    {
        // For example, a missing WorkCenter answers Code 404 with a message that names WorkCenter
        // and the id.
        return new Response { Code = 404, Message = $"{typeof(TEntity).Name} {id} was not found." };
    }

    /// <summary>
    /// The records whose code or name holds the text, ignoring case; all of them when there is no text.
    /// </summary>
    protected static IQueryable<T> SearchCodeOrName<T>(IQueryable<T> query, string text) where T : CodeNameEntity
    {
        // Both sides are lowered, so the text AB matches the code xab1 or the name Abc.
        return string.IsNullOrEmpty(text)
            ? query
            : query.Where(e => e.Code.ToLower().Contains(text.ToLower()) || e.Name.ToLower().Contains(text.ToLower()));
    }

    /// <summary>
    /// The requested page of the ordered query, with the count of all its records.
    /// </summary>
    protected static async Task<Response> PageAsync<T>(IQueryable<T> query, PaginationRequest request)
    {
        // Runs two queries, a count and then the page. Page 3 with PageSize 20 skips 40 records
        // and takes up to 20; a page past the end gives an empty list with the full TotalCount.
        return new ResponsePagination<T>
        {
            TotalCount = await query.CountAsync(),
            Data = await query.Skip((request.CurrentPage - 1) * request.PageSize).Take(request.PageSize).ToListAsync(),
            CurrentPage = request.CurrentPage,
            PageSize = request.PageSize
        };
    }
}
