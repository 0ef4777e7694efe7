/*
 * Empty invoice-line service class, bound to IInvoiceLineService by the registry. It holds no
 * state or logic.
 */
using Chinook.Core.Domain;
using Chinook.Core.Helpers;
using Chinook.Core.Repository;
using Chinook.Core.Services;
using Chinook.Core.Validation;

namespace Chinook.Infrastructure.Services
{
    public class InvoiceLineService : IInvoiceLineService
    {
    }
}
