/*
 * Holds one IP-access record that ties a user id and one address string to an array of group ids.
 */
namespace Elrarel.Models.Swagger
{
    public class SwaggerAccessModel
    {
        public int SwaggerUserIPsAccessId { get; set; }

        public int UserId { get; set; }

        public string IpAddress { get; set; }

        public int[] SwaggerUserGroupIds { get; set; }
    }
}
