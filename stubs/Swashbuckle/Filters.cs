// Stand-in for Swashbuckle.Core's filter contracts (Swashbuckle.Swagger: IDocumentFilter, IOperationFilter,
// SchemaRegistry), package not served here. A Swagger generator calls a document filter once per generated
// document and an operation filter once per operation.
using System.Web.Http.Description;

namespace Swashbuckle.Swagger
{
    public interface IDocumentFilter
    {
        void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer);
    }

    public interface IOperationFilter
    {
        void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription);
    }

    /// <summary>The registry of the document's schema definitions (none are kept here: no filter reads them).</summary>
    public class SchemaRegistry
    {
    }
}
