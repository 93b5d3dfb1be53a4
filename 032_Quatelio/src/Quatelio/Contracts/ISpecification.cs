/*
 * Exposes two read-only strings: a field name and relation display fields.
 */
namespace Quatelio.Core
{
    public interface ISpecification
    {
        string FieldName { get; }
        string RelationDisplayFields { get; }
    }
}
