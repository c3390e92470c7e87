/*
 * Implementers expose a read-write integer Order value.
 */
namespace Dravevio.NextGenAP.Core.Models
{
    public interface IOrdered
    {
        int Order { get; set; }
    }
}
