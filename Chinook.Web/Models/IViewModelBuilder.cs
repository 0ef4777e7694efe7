/*
 * Builds a view model of type T with no arguments.
 */
namespace Chinook.Web.Models
{
    public interface IViewModelBuilder<T>
    {
        T Build();
    }
}
