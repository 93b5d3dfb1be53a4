using System;
using System.Linq;

namespace Quatelio.Core
{
    public static class QueryableExtention
    {
        // compiler names of the field behind a get-only property (anonymous types: Roslyn, mcs)
        public static readonly string[] BackingFieldFormats = { "<{0}>i__Field", "<{0}>" };

        public static IExtendedExpressionToReader GetExtendedOf(this IExtendedQueryable extendedQueryable, Type type, string propertyName)
        {
            return extendedQueryable.ExtendedExpressions
                .Where(e => e.GetTypeToExtended() == type && e.PropertyName == propertyName)
                .OfType<IExtendedExpressionToReader>()
                .FirstOrDefault();
        }
    }
}
