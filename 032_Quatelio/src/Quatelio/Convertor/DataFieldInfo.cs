/*
 * Describes one output property read from a data reader row by column ordinal and written as a
 * JSON name/value pair. GetValue reads the column, or calls ValueExpression when one is set, and
 * turns DBNull into null. GetValueToString and Serialize both build on GetValue, and Serialize
 * also passes the value through the optional converter. ApplyTypeContract yields a new instance
 * that keeps the ordinal but takes a new property name and converter.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;

namespace Quatelio.Core
{
    public class DataFieldInfo
    {
        public string FieldName { get; protected set; }

        protected string fieldTitle;
        public string FieldTitle
        {
            get
            {
                // Only a null title falls back to the field name, so an explicitly set empty
                // string is returned as is.
                if (fieldTitle != null)
                    return fieldTitle;
                return FieldName;
            }
            set
            {
                fieldTitle = value;
            }
        }

        public Func<IDataReader, object> ValueExpression { get; internal set; }
        /// <summary>
        /// Zero-based column ordinal passed straight to IDataReader.GetValue.
        /// </summary>
        protected int order;

        public int Order { get => order; }

        public IQuatelioConverter Converter;

        public DataFieldInfo(string fieldName, int order, IQuatelioConverter converter = null)
        {
            this.order = order;
            this.FieldName = fieldName;
            Converter = converter;
        }

        public virtual object GetValue(IDataReader dataReader)
        {
            // A set delegate fully replaces the column read, including the DBNull-to-null step
            // below.
            if (this.ValueExpression != null)
                return this.ValueExpression(dataReader);
            else
            {
                object value = null;
                try
                {
                    value = dataReader.GetValue(order);
                }
                catch (Exception ex)
                {
                    // Wraps any reader failure, such as an ordinal outside FieldCount, adding the
                    // field name and ordinal to the message.
                    throw new Exception($"Erorr Serializing field value [{FieldName}]-[{order} of {dataReader.FieldCount}!", ex);
                }
                if (value == null || value == DBNull.Value)
                    return null;
                return value;
            }
        }
        public virtual string GetValueToString(IDataReader dataReader)
        {
            var value = GetValue(dataReader);
            if (value == null)
                return null;
            return value.ToString();
        }
        public virtual void Serialize(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            writer.WritePropertyName(FieldName);
            var value = this.GetValue(dataReader);
            if (Converter != null)
                value = Converter.Convert(value);
            writer.WriteValue(value);
        }

        internal DataFieldInfo ApplyTypeContract(string propertyName, IQuatelioConverter converter)
        {
            return new DataFieldInfo(propertyName, this.order, converter);
        }
    }
}
