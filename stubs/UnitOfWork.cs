// Stand-in for the commission engine's persistence unit of work, which the step takes but never calls.
namespace EVBERO.CommissionEngine.Core.Persistence.Interfaces
{
    public interface IUnitOfWork
    {
    }

    public class UnitOfWork : IUnitOfWork
    {
    }
}
