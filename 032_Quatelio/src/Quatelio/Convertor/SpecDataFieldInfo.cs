/*
 * Builds the nested "Spec" object from a list of specifications by assigning consecutive reader
 * ordinals: each specification takes one ordinal, then each comma-separated display field takes
 * the next. For example, startOrder 5 with one spec whose display fields are "Name,Code" passes 5
 * to GetDataFieldInfo and gives 6 and 7 to TextSpec_<FieldName>_Name and
 * TextSpec_<FieldName>_Code.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Quatelio.Core
{
    public class SpecDataFieldInfo : EntityDataFieldInfo
    {
        public SpecDataFieldInfo(List<ISpecification> entitySpecification, int startOrder) : base("Spec")
        {
            var startIndex = startOrder;
            foreach (var spec in entitySpecification)
            {
                var specFields = QueryContractHelper.GetDataFieldInfo(spec, startIndex++);
                foreach(var specField in specFields)
                {
                    this.Fields.Add(specField);
                }
                if (!string.IsNullOrWhiteSpace(spec.RelationDisplayFields))
                {
                    var detailFields = spec.RelationDisplayFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var detailField in detailFields)
                    {
                        this.Fields.Add(new DataFieldInfo("TextSpec_" + spec.FieldName + "_" + detailField, startIndex++));
                    }
                }
            }
        }
    }
}
