/*
 * Saves the pending changes of the repositories in one call.
 */
namespace Chinook.Core.Repository
{
    public interface IUnitOfWork
    {
        void Commit();
    }
}
