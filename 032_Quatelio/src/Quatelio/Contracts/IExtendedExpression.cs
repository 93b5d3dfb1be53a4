/*
 * Contract for an expression naming a property and its target type, trying to extend a value into
 * a new instance.
 */
using System;

namespace Quatelio.Core
{
    public interface IExtendedExpression
    {
        string PropertyName { get; }
        Type GetTypeToExtended();
        bool Extend(object value, out object newInstance);
    }

    public interface IExtendedExpression<T> : IExtendedExpression
    {
    }
}
