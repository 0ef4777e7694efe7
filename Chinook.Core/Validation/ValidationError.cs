/*
 * Pairs a form field key, such as "Album.ArtistId", with its message; neither can change after
 * construction.
 */
namespace Chinook.Core.Validation
{
    public class ValidationError
    {
        public ValidationError(string key, string message)
        {
            Key = key;
            Message = message;
        }

        public string Key { get; private set; }

        public string Message { get; private set; }
    }
}
