/*
 * Cargo type lookup row: an int key, a Title, a nullable IsDeleted flag and CodeMapper.
 */
using System;
namespace Elrarel.Web.DAL
{

    public class CargoTypes
    {
        public int CargoTypeId { get; set; }
        public string Title { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
