// Stand-in for the maker's framework (GALREVAN.Framework.Common): the signed-in user of a request.
namespace GALREVAN.Framework.Common;

public class RequestUser
{
    public Guid UserId { get; set; }
    public Guid ApplicationId { get; set; }
}
