/*
 * A collection of validation errors that can be counted, enumerated and added to.
 */
using System.Collections.Generic;

namespace Chinook.Core.Validation
{
    public interface IValidationErrors : IEnumerable<ValidationError>
    {
        int Count { get; }
        void Add(ValidationError error);
    }
}
