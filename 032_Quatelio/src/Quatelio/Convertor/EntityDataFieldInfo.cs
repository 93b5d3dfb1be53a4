/*
 * Writes a nested JSON object whose properties come from the child Fields list, each serialized
 * against the same reader row.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quatelio.Core
{
    public class EntityDataFieldInfo : DataFieldInfo
    {
        public List<DataFieldInfo> Fields { get; protected set; } = new List<DataFieldInfo>();
        public EntityDataFieldInfo(string fieldName, int keyOrder = -1) : base(fieldName, keyOrder)
        {

        }
        public override void Serialize(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            writer.WritePropertyName(FieldName);
            object value = this;
            // With the default ordinal of -1 the value stays this, so the object is always
            // written; with a real key column, a DBNull key writes null instead of the object.
            if (order > -1)
                value = dataReader.GetValue(order);
            if (value == DBNull.Value)
                writer.WriteNull();
            else
            {
                writer.WriteStartObject();
                foreach (var field in Fields)
                    field.Serialize(dataReader, writer, serializer);
                writer.WriteEndObject();
            }
        }
    }
}
