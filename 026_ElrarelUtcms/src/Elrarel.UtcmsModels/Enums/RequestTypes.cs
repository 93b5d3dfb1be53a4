/*
 * Lists request kinds with Persian DescriptionAttribute labels; numbering starts at 1, so 0 names
 * no kind.
 */
using System.ComponentModel;

namespace Elrarel.Utcms.Enums {
    public enum RequestTypes {
        [Description("ثبت نام")]
        Register = 1,
        [Description("ویرایش")]
        Edit = 2,
        [Description("تمدید")]
        ReNew = 3
    }
}
