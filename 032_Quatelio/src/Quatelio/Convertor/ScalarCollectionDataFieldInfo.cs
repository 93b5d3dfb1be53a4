/*
 * Writes a JSON array of plain values gathered across reader rows, one value per call. The first
 * ToJSON call writes the optional property name and opens the array, later calls append, and
 * EndObject closes it. The isObjectStarted flag carries this state between calls, so EndObject
 * must run before the instance builds another array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Data;

namespace Quatelio.Core
{
    public class ScalarCollectionDataFieldInfo : CollectionDataFieldInfo
    {
        public Func<IDataReader, object> ValueExpression { get; internal set; }

        public ScalarCollectionDataFieldInfo(int key, int? discriminator = null, string fieldName = null)
            : base(new int[] { key }, key, discriminator, fieldName)
        {

        }
        public override void SerializeToJSON(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            base.SerializeToJSON(dataReader, writer, serializer);
        }

        public override void ToJSON(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            // When the sentinel column holds DBNull the row carries no element, so the array is
            // closed if open and nothing is written; a sentinel ordinal of 0 skips this check.
            if (this.NullSentinelFieldOrder > 0)
            {
                var sentinelField = dataReader.GetValue(this.NullSentinelFieldOrder);
                if (sentinelField == DBNull.Value)
                {
                    this.EndObject(writer, serializer);
                    return;
                }
            }

            if (!isObjectStarted)
            {
                this.StartObject(dataReader, writer, serializer);
            }
            else
            {
                this.SerializeFields(dataReader, writer, serializer);
            }
        }

        protected override void StartObject(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            if (this.FieldName != null)
                writer.WritePropertyName(this.FieldName);

            isObjectStarted = true;
            writer.WriteStartArray();

            this.SerializeFields(dataReader, writer, serializer);
        }

        protected override void SerializeFields(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            object value;
            // Without a delegate the element is the sentinel column's own value.
            if (this.ValueExpression == null)
                value = dataReader.GetValue(this.NullSentinelFieldOrder);
            else
                value = this.ValueExpression(dataReader);

            writer.WriteValue(value);
        }

        public override void EndObject(JsonWriter writer, JsonSerializer serializer)
        {
            if (isObjectStarted)
            {
                writer.WriteEndArray();

                // Resetting the flag lets the next ToJSON call open a fresh array.
                isObjectStarted = false;
            }
        }
    }
}
