/*
 * Streams rows from an IDataReader into JSON as arrays of objects, merging consecutive rows whose
 * key columns match into one object and nesting child collections (DetailFields) inside each
 * object. Per-instance state (lastKey, isObjectStarted) tracks the object that is currently open,
 * so ToJSON must see rows in reader order and EndObject must close the last open object.
 * SerializeToJSON drives the whole pass. ApplyTypeContract builds a new tree whose fields and
 * details are matched, renamed and given converters from a Json.NET object contract.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Quatelio.Core
{
    public class CollectionDataFieldInfo
    {
        /// <summary>
        /// Column ordinals whose values, joined by GetKey, identify the object a row belongs to.
        /// </summary>
        public int[] Keys { get; protected set; }
        public int TotalColumns;

        public List<DataFieldInfo> Fields { get; protected set; } = new List<DataFieldInfo>();
        public List<CollectionDataFieldInfo> DetailFields { get; protected set; } = new List<CollectionDataFieldInfo>();

        /// <summary>
        /// Column ordinal checked for DBNull to tell that a row carries no item for this
        /// collection; only values above zero enable the check, and the default -1 disables it.
        /// </summary>
        protected int NullSentinelFieldOrder;
        protected string FieldName;
        public int? Discriminator { get; protected set; }

        public CollectionDataFieldInfo(int[] keys = null, int nullSentinelFieldOrder = -1, int? discriminator = null,string fieldName = null)
        {
            // With no keys GetKey returns "", which ToJSON treats as always new, so every row
            // becomes its own object.
            if (keys == null)
                keys = new int[] { };
            Keys = keys;
            NullSentinelFieldOrder = nullSentinelFieldOrder;
            Discriminator = discriminator;
            FieldName = fieldName;
        }

        /// <summary>
        /// Key of the object currently open; compared with the next row's key to decide whether to
        /// merge or start a sibling.
        /// </summary>
        object lastKey = null;
        protected bool isObjectStarted = false;

        /// <summary>
        /// Clears grouping state so that a new pass does not continue an array left open by an
        /// earlier one.
        /// </summary>
        public void Reset()
        {
            lastKey = null;
            isObjectStarted = false;
        }

        public virtual void SerializeToJSON(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            var hasRecords = false;
            while (dataReader.Read())
            {
                this.ToJSON(dataReader, writer, serializer);
                hasRecords = true;
            }
            // Closes the object and array still open after the last row, together with any nested
            // detail arrays.
            this.EndObject(writer, serializer);
            // When the reader had no rows at all, "[]" is written so the output still holds an
            // array.
            if(!hasRecords)
            {
                writer.WriteStartArray();
                writer.WriteEndArray();
            }
        }

        /// <summary>
        /// Handles one row: it either continues the open object, starts a sibling object in the
        /// same array, or opens the array. Detail collections then get the same row so they can
        /// group their own rows.
        /// </summary>
        public virtual void ToJSON(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            if (this.NullSentinelFieldOrder > 0)
            {
                var sentinelField = dataReader.GetValue(this.NullSentinelFieldOrder);
                if (sentinelField == DBNull.Value)
                {
                    this.EndObject(writer, serializer);
                    return;
                }
            }

            var key = this.GetKey(dataReader);
            // An empty key never merges. Example: keys {0,1} with values 5 and "a" give "5_a"; a
            // next row giving "5_a" adds only to the details.
            if (key == "" || !key.Equals(lastKey))
            {
                if (isObjectStarted)
                {
                    // Nested arrays sit inside the current object, so they must be closed before
                    // that object ends.
                    foreach (var field in this.DetailFields)
                    {
                        field.EndObject(writer, serializer);
                    }
                    writer.WriteEndObject();
                    writer.WriteStartObject();

                    this.SerializeFields(dataReader, writer, serializer);
                }
                else
                {
                    this.StartObject(dataReader, writer, serializer);
                }
            }

            // Stored even when unchanged, so the next row compares against this one.
            lastKey = key;
            foreach (var field in this.DetailFields)
            {
                field.ToJSON(dataReader, writer, serializer);
            }
        }

        private string GetKey(IDataReader dataReader)
        {
            return String.Join("_", this.Keys.Select(k => dataReader.GetValue(k).ToString()));
        }


        /// <summary>
        /// Writes the property name only for nested collections; a null FieldName leaves the array
        /// bare, as at the root.
        /// </summary>
        protected virtual void StartObject(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            if (this.FieldName != null)
                writer.WritePropertyName(this.FieldName);

            isObjectStarted = true;
            writer.WriteStartArray();
            writer.WriteStartObject();

            this.SerializeFields(dataReader, writer, serializer);
        }

        protected virtual void SerializeFields(IDataReader dataReader, JsonWriter writer, JsonSerializer serializer)
        {
            foreach (var field in this.Fields)
                field.Serialize(dataReader, writer, serializer);

        }

        /// <summary>
        /// Does nothing when no object is open. Otherwise it closes the details first, then the
        /// object and the array, and clears the key so the next row opens a fresh array.
        /// </summary>
        public virtual void EndObject(JsonWriter writer, JsonSerializer serializer)
        {
            if (isObjectStarted)
            {
                foreach (var field in this.DetailFields)
                {
                    field.EndObject(writer, serializer);
                }
                writer.WriteEndObject();
                writer.WriteEndArray();

                isObjectStarted = false;
                lastKey = null;
            }
        }
        /// <summary>
        /// Builds a new tree that keeps only those fields and details whose member name matches a
        /// contract property. Fields come out in contract order, and unmatched ones are dropped.
        /// </summary>
        internal CollectionDataFieldInfo ApplyTypeContract(Type type, IExtendedQueryable extendedQueryable)
        {
            // to compare properties to know which expression to exetend
            var typeContract = (JsonObjectContract)QueryContractHelper.TypeContractResolver.ResolveContract(type);
            JsonPropertyCollection typeProperties = typeContract.Properties;

            // expression of current entity fields
            Dictionary<string, DataFieldInfo> fields = this.Fields.ToDictionary(f => f.FieldName);
            // column number of current entity fields
            var fieldsNumbers = this.Fields.ToDictionary(f => f.FieldName, f => f.Order);
            // objects of current entity fields
            Dictionary<string, CollectionDataFieldInfo> detailResolvers = this.DetailFields.ToDictionary(df => df.FieldName);

            // The copy shares this instance's Keys array and starts with empty field lists.
            CollectionDataFieldInfo ret = new CollectionDataFieldInfo(Keys,this.NullSentinelFieldOrder,this.Discriminator,this.FieldName);
            foreach(var model in typeProperties)
            {
                var valueProvider = model.ValueProvider;
                // Matches on the underlying member's name, not the JSON property name, so renamed
                // properties still find their column.
                var memberInfo = (MemberInfo)QueryContractHelper.GetFieldValue(valueProvider, "_memberInfo");
                if(fields.TryGetValue(memberInfo.Name,out DataFieldInfo dataField))
                {
                    // On a plain name match the existing DataFieldInfo is changed in place and
                    // reused; a renamed property gets the result of its ApplyTypeContract instead.
                    if (memberInfo.Name == model.PropertyName)
                    {
                        var expression = extendedQueryable?.GetExtendedOf(type, model.PropertyName);
                        if (expression != null)
                            dataField.ValueExpression = expression.GetExpression(fieldsNumbers);
                        dataField.Converter = model.Converter as IQuatelioConverter;
                        ret.Fields.Add(dataField);
                    }
                    else//case name has been Changed
                    {
                        ret.Fields.Add(dataField.ApplyTypeContract(model.PropertyName, model.Converter as IQuatelioConverter));
                    }

                }
                else if(detailResolvers.TryGetValue(memberInfo.Name, out CollectionDataFieldInfo resol))
                {
                    var detailType = model.PropertyType;
                    // Only properties declared exactly as IEnumerable<T> or ICollection<T> are
                    // accepted; other collection types throw.
                    if(detailType.Name == "IEnumerable`1" || detailType.Name == "ICollection`1")
                    {
                        detailType = detailType.GetGenericArguments()[0];
                        // Element types in the System namespace (int, string and the like) are
                        // handled as scalar collections.
                        if(detailType.Namespace == "System")//scalar
                        {
                            var collectionExtendedQueryable = extendedQueryable?.GetExtendedOf(type, model.PropertyName) as IExtendedQueryable;
                            // The lookup runs in two steps: first the extension for the collection
                            // property, then the one for its element type.
                            var scalarExtendedQueryable = collectionExtendedQueryable?.GetExtendedOf(detailType, null);
                            if (scalarExtendedQueryable != null)
                            {
                                ((ScalarCollectionDataFieldInfo)resol).ValueExpression = scalarExtendedQueryable.GetExpression(null, ((ScalarCollectionDataFieldInfo)resol).NullSentinelFieldOrder);
                            }
                            ret.DetailFields.Add(resol);
                        }
                        else
                        {
                            var collectionExtendedQueryable = extendedQueryable?.GetExtendedOf(type, model.PropertyName);
                            // Element types that are objects recurse with their own nested
                            // extension, if any.
                            ret.DetailFields.Add(resol.ApplyTypeContract(detailType, collectionExtendedQueryable as IExtendedQueryable));
                        }
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }

            }
            return ret;
        }
    }
}
