/*
 * Helpers for query code: a shared Json.NET DefaultContractResolver, reading an object's field by
 * name through reflection, and wrapping a specification's field name with its order.
 */
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.Reflection;

namespace Quatelio.Core
{
    public static class QueryContractHelper
    {
        public static IContractResolver TypeContractResolver { get; } = new DefaultContractResolver();

        public static object GetFieldValue(object obj, string fieldName)
        {
            // Only fields declared on the runtime type, public or not, are found; an unknown name
            // returns null.
            var field = obj.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return field?.GetValue(obj);
        }

        public static IEnumerable<DataFieldInfo> GetDataFieldInfo(ISpecification spec, int order)
        {
            yield return new DataFieldInfo(spec.FieldName, order);
        }
    }
}
