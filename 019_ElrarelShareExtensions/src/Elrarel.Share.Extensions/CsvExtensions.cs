/*
 * Serializes a list to CSV text: a header row of the public instance property names of T sorted by
 * name, then one row per item with values in that column order. A field becomes "NULL" for a null
 * value and stays empty for whitespace-only text, and string properties are quoted with inner
 * quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Elrarel.Share.Extensions
{
  public static class CsvExtensions
  {
    //This function receives a list of T and returns the list in Csv format
    public static string ToCsv<T>(this List<T> items, string delimiter = ",")
    {
      var objtype = typeof(T);
      IOrderedEnumerable<PropertyInfo> properties = objtype.GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.Name);

      StringBuilder csvdata = new StringBuilder();
      csvdata.AppendLine(string.Join(delimiter, properties.Select(p => p.Name)));

      foreach (var item in items)
      {
        csvdata.AppendLine(string.Join(delimiter, properties.Select(p => GetCsvFieldasedOnValue<T>(p, item))));
      }

      var res = csvdata.ToString();
      return res;
    }

    /// <summary>
    /// Example: a string property holding He said "hi" becomes "He said ""hi"""; non-string values
    /// are written with ToString and no quotes.
    /// </summary>
    private static object GetCsvFieldasedOnValue<T>(PropertyInfo p, T item)
    {
      string value = "";
      try
      {
        value = p.GetValue(item, null)?.ToString();
        if (value == null)
          return "NULL";

        if (value.Trim().Length == 0)
          return "";

        if (p.PropertyType == typeof(string))
        {
          value = string.Format("\"{0}\"", value.Replace("\"", "\"\""));
        }
      }
      catch (System.Exception ex)
      {
        throw ex;
      }

      return value;
    }
  }
}
