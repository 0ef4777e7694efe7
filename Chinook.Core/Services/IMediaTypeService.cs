/*
 * A media type service contract that declares no members of its own.
 */
namespace Chinook.Core.Services
{
    public interface IMediaTypeService
    {
    }
}
