/*
 * Holds one province as plain properties: int key, AreaCode as text so leading zeros are kept,
 * title, creation date, CodeMapper and deletion flag.
 */
using System;

namespace Elrarel.Web.DAL
{
    public class Province
    {
        public int ProvinceId { get; set; }
        public string AreaCode { get; set; }
        public string Title { get; set; }
        public DateTime? CreationDate { get; set; }
        public string CodeMapper { get; set; }
        public bool? IsDeleted { get; set; }
    }
}
