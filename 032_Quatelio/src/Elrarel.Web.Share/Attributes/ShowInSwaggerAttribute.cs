using System;

namespace Elrarel.Web.Share.Attributes
{
    /// <summary>Shows a controller or action in the Swagger group (tag) named, or hides it.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class ShowInSwaggerAttribute : Attribute
    {
        public bool _Show;
        public string _Group;

        public ShowInSwaggerAttribute(bool show = true, string tag = null)
        {
            _Show = show;
            _Group = tag;
        }
    }
}
