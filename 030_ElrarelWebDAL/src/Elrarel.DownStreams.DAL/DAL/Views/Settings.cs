/*
 * A setting entry with a text value and an optional image, each paired with a default. It also
 * holds an optional category id and who changed it last and when.
 */
using System;

namespace Elrarel.Web.DAL
{

    public partial class Settings
    {
        public int SettingId { get; set; }
        public string Title { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Raw bytes, null by default, as DefaultImage is.
        /// </summary>
        public byte[] Image { get; set; }
        public string DefaultValue { get; set; }
        public byte[] DefaultImage { get; set; }
        public Nullable<int> SettingCategoryId { get; set; }
        public Nullable<System.DateTime> LastChange { get; set; }
        public string LastChangeBy { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
