// Stand-in for Swashbuckle.Core's Swagger 2.0 document model (Swashbuckle.Swagger: SwaggerDocument, Info,
// PathItem, Operation, Parameter), package not served here. Same lower-case member names as the package,
// only the members the filters use.
using System.Collections.Generic;

namespace Swashbuckle.Swagger
{
    public class SwaggerDocument
    {
        public Info info;

        public IDictionary<string, PathItem> paths = new Dictionary<string, PathItem>();
    }

    public class Info
    {
        public string version;
    }

    /// <summary>The operations of one path (the filters only move whole path items).</summary>
    public class PathItem
    {
    }

    public class Operation
    {
        public string summary;

        public IList<Parameter> parameters;
    }

    public class Parameter
    {
        public string name;

        public string @in;

        public string description;

        public bool? required;

        public string type;

        public string format;
    }
}
