/*
 * Describes a development request by its id, sub-system id, develop-type id and title; all ids are
 * plain integers.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class DevRequestModel
    {
        public int RequestId { get; set; }
        public int SubSystemId { get; set; }
        public int DevelopTypeId { get; set; }
        public string Title { get; set; }
    }
}
