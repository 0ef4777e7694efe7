/*
 * Relies on List for Count, Add and enumeration, so it satisfies IValidationErrors without
 * declaring anything.
 */
using System.Collections.Generic;

namespace Chinook.Core.Validation
{
    public class ValidationErrors : List<ValidationError>, IValidationErrors
    {
    }
}
