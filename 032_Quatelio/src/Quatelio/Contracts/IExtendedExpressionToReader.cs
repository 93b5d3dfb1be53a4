/*
 * Contract for building a function that reads an object from an IDataReader, given a string-to-int
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Quatelio.Core
{
    public interface IExtendedExpressionToReader
    {
        Func<IDataReader, object> GetExpression(Dictionary<string, int> fieldOrderDic, int fieldOrder = -1);
    }
}
