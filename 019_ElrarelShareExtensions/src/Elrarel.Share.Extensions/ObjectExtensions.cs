/*
 * Copies objects between types by serializing to JSON and deserializing as the target type, either
 * singly or per list element, and also produces plain JSON strings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elrarel.Share.Extensions
{
  public static class ObjectExtensions
  {
    public static T MapAndClone<T>(this object obj)
    {
      var serialized = JsonConvert.SerializeObject(obj);
      // Source members absent from T are ignored and T members absent from the JSON keep whatever
      // T's constructor gives them; the converter is added only on the deserializing side.
      var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Ignore, NullValueHandling = NullValueHandling.Include };
      settings.Converters.Add(new Elrarel.Utility.JalaliDateTimeConverter());
      var ret = JsonConvert.DeserializeObject<T>(serialized, settings);
      return ret;
    }
    public static List<T> MapAndCloneList<T>(this object obj)
    {
      var ret = new List<T>();

      var enumerable = obj as System.Collections.IEnumerable;
      if (enumerable == null)
      {
        throw new InvalidOperationException("obj must be enumerable");
      }

      // OfType<object> skips null elements, so the result can be shorter than the input.
      foreach (var item in enumerable.OfType<object>())
      {
        var serialized = JsonConvert.SerializeObject(item);
        var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Ignore, NullValueHandling = NullValueHandling.Include };
        settings.Converters.Add(new Elrarel.Utility.JalaliDateTimeConverter());
        ret.Add(JsonConvert.DeserializeObject<T>(serialized, settings));

      }
      return ret;

    }

    public static string ToJson(this object obj,bool clear=false)
    {
      if (obj == null)
        return "";
      var body = JsonConvert.SerializeObject(obj);
      if (clear)
      {
        // Removes every backslash, including escapes, e.g. {"n":"a\"b"} becomes {"n":"a"b"}.
        body= body.Replace("\\", "");
      }
      return body;

    }

  }
}
