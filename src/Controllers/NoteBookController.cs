/*
 * Serves notebook records over HTTP: a paged, filtered list, lookup by id, create, update and bulk
 * delete. Every action runs its body inside the base class's ExecuteFunction, which hands the
 * lambda a user and an optional application id. The explicit application id is used when present,
 * otherwise the user's own, and all reads and writes go through the injected notebook service.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.SProduction.Business;
using GALREVAN.SProduction.Business.Interfaces;
using GALREVAN.SProduction.Entities;

namespace GALREVAN.SProduction.Apis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/notebook")]
    [ApiController]
    public class NoteBookController : ApiControllerBase
    {
        private readonly INoteBookService _notebookService;

        public NoteBookController(
            INoteBookService notebookService,
            ILogger<ApiControllerBase> logger) : base(logger)
        {
            _notebookService = notebookService;
        }

        [HttpGet]
        [ProducesResponseType(typeof(ResponsePagination<NoteBook>), 200)]
        public async Task<IActionResult> GetAllAsync(
            [FromQuery] int currentPage = 1,
            [FromQuery] int pageSize = 20,
            [FromQuery] string type = " ",
            [FromQuery] string queryString = "{ }"
            )
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {

                // The filter arrives as a JSON string in the query, so the default "{ }" yields a
                // query model with default property values.
                var query = JsonSerializer.Deserialize<NoteBookQueryModel>(queryString);
                // Paging is assigned after deserializing, so the separate currentPage and pageSize
                // parameters override any paging values inside the JSON.
                query.PageSize  = pageSize;
                query.CurrentPage = currentPage;

                // An explicit application id wins over the caller's, e.g. a null applicationId
                // falls back to user.ApplicationId.
                return await _notebookService.GetFilterAsync(applicationId ?? user.ApplicationId, query);
            });
        }

        [HttpGet("{id}")]
        [ProducesResponseType(typeof(ResponseObject<NoteBook>), 200)]

        public async Task<IActionResult> Get(Guid id)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                return await _notebookService.FindAsync(applicationId ?? user.ApplicationId, id);
            });
        }

        [HttpPost]
        [ProducesResponseType(typeof(ResponseObject<NoteBookModel>), 200)]
        public async Task<IActionResult> Create([FromBody] NoteBookModel model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // Create and Update share SaveAsync, so here the model's Id is whatever the body
                // sent.
                return await _notebookService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);
            });
        }
        [HttpPut("{id}")]
        [ProducesResponseType(typeof(ResponseObject<NoteBook>), 200)]
        public async Task<IActionResult> Update(Guid id, [FromBody] NoteBookModel model)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {
                // The route id overwrites any Id in the body, so the save targets the record named
                // in the URL.
                model.Id = id;
                return await _notebookService.SaveAsync(applicationId ?? user.ApplicationId, model, user.UserId);
            });
        }
        /// <summary>
        /// Bulk delete uses POST so the id array can travel in the request body.
        /// </summary>
        [HttpPost("delete/many")]
        [ProducesResponseType(typeof(ResponseObject<bool>), 200)]
        public async Task<IActionResult> DeleteMany([FromBody] Guid[] deleteIds)
        {
            return await ExecuteFunction(async (user, applicationId) =>
            {

                return await _notebookService.DeleteManyAsync(applicationId ?? user.ApplicationId, deleteIds);
            });
        }
    }
}
