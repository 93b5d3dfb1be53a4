/*
 * Queryables that also expose their extended expressions; the generic form joins IQueryable<T>
 * with it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quatelio.Core
{
    public interface IExtendedQueryable : IQueryable
    {
        IEnumerable<IExtendedExpression> ExtendedExpressions { get; }
    }

    public interface IExtendedQueryable<T> : IQueryable<T>, IExtendedQueryable
    {
    }
}
