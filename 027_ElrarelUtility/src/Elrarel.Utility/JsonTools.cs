/*
 * Re-indents a JSON string by streaming its tokens into an indented writer, then replaces every
 * occurrence of null with a fixed text.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace Elrarel.Utility
{
    public class JsonTools
    {
        public static string JsonPrettify(string json)
        {
            using (var stringReader = new StringReader(json))
            using (var stringWriter = new StringWriter())
            {
                var jsonReader = new JsonTextReader(stringReader);
                var jsonWriter = new JsonTextWriter(stringWriter) { Formatting = Formatting.Indented };
                // Writes the first JSON value with all its children; any text after that value is
                // not copied.
                jsonWriter.WriteToken(jsonReader);
                return stringWriter.ToString().Replace("null", "نامشخص");
            }
        }
    }
}
