/*
 * Returns the display text of an enum value: the Name from its DisplayAttribute, resolved through
 * the resource type when one is set, and otherwise the member name. A value that prints as "0",
 * meaning zero has no named member, yields null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Reflection;



namespace Elrarel.Share.Extensions
{
  public static class ExtensionService
  {
    public static string GetDisplayName(this Enum value)
    {
      if (value.ToString() == "0")
        return null;
      Type type = value.GetType();
      string name = System.Enum.GetName(type, value);
      MemberInfo member = type.GetMember(name)[0];
      var attributes = member.GetCustomAttributes(typeof(DisplayAttribute), false);
      if (attributes.Length == 0)
        return name;

      string outString = ((DisplayAttribute)attributes[0]).Name;

      if (((DisplayAttribute)attributes[0]).ResourceType != null)
      {
        outString = ((DisplayAttribute)attributes[0]).GetName();
      }

      return outString;


    }



  }
}
