/*
 * Maps a search category to a lookup method, and keeps a static table that turns numeric
 * image-type ids into display labels. The static constructor fills that table and creates one
 * entity context before any static member is used, so GetImageType needs no explicit setup.
 * Searches enter through GetByTypeId, which picks one of three methods by CategoryId.
 */
using Elrarel.Share;
using Elrarel.Web.Controllers.Model;
using Elrarel.Web.DAL;
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.CControllers
{
    public class DocumentsGallery
    {
        /// <summary>
        /// Created once in the static constructor and shared by every caller of the class.
        /// </summary>
        private static ElrarelEntities DBInstance;
        /// <summary>
        /// Unlike the field above, each read of this property constructs a new ElrarelEntities
        /// instance, so two reads never share a context.
        /// </summary>
        private static ElrarelEntities DbInstance
        {
            get
            {
                return new ElrarelEntities();
            }
        }
        /// <summary>
        /// Runs once, before the first access to any static member. The label table is filled
        /// before the context is created.
        /// </summary>
        static DocumentsGallery()
        {
            InitImagesEnums();
            DBInstance = new ElrarelEntities();
        }
        /// <summary>
        /// CategoryId 1 passes the national code, plate number and VIN, and 2 passes only the
        /// national code. 3 passes the whole model. Any other value, such as 0 or 4, returns an
        /// unsuccessful result with a fixed message.
        /// </summary>
        public static ServiceResult GetByTypeId(DocumentsGallerySearchModel model)
        {
            switch (model.CategoryId)
            {
                case 1:
                    return GetActivityLicensing(model.NationalCode, model.PlateNo, model.VIN);
                case 2:
                    return GetEmploymentLicensing(model.NationalCode);
                case 3:
                    return GetLicenseOwners(model);
                default:
                    return ServiceResult.GetUnSuccessful("جست وجوی مورد نظر در هیچ دسته ای یافت نشد");
            }
        }
        public static ServiceResult GetEmploymentLicensing(string nationalCode)
        {
            return null;
        }
        public static ServiceResult GetActivityLicensing(string nationalCode, string plateNo, string vin)
        {
            return null;
        }
        public static ServiceResult GetLicenseOwners(DocumentsGallerySearchModel model)
        {
            return null;
        }

        /// <summary>
        /// Keys are sparse: 1, 3 and 4, then 100–117 and 120–147. Ids such as 2 or 118 therefore
        /// have no entry.
        /// </summary>
        static Dictionary<int, string> imageTypes;
        public static string GetImageType(int enumId)
        {
            // The indexer throws KeyNotFoundException for an id missing from the table, for
            // example GetImageType(2), instead of returning null.
            return imageTypes[enumId];
        }
        public static void InitImagesEnums()
        {
            // Builds a fresh dictionary on each call, so calling this again replaces the table
            // rather than failing on duplicate keys in Add.
            imageTypes = new Dictionary<int, string>();
            imageTypes.Add(1, "تصویر سند مالکیت");
            imageTypes.Add(3, "تصویر معاینه فنی ");
            imageTypes.Add(4, "تصویر تعهد نامه بانکی ");
            
            // Several ids carry identical label text (104, 125 and 129, for example), so keys are
            // unique but labels are not, and a label cannot be mapped back to a single id.
            imageTypes.Add(100, "تصویر پروانه موتور سیکلت");
            imageTypes.Add(101, "تصویر راننده موتور سیکلت");
            imageTypes.Add(102, "تصویر عدم سوء پیشینه");
            imageTypes.Add(103, "تصویر کارت سلامت");
            imageTypes.Add(104, "تصویر کارت ملی");
            imageTypes.Add(105, "تصویر شناسنامه ");
            imageTypes.Add(106, "تصویر گواهی عدم اعتیاد");
            imageTypes.Add(107, "تصویر پرسنلی ");
            imageTypes.Add(108, "تصویر  صفحه اول شناسنامه");
            imageTypes.Add(109, "تصویر ضمانت معرف");
            imageTypes.Add(110, "تصویر اجازه کار");
            imageTypes.Add(111, "تصویر اساسنامه");
            imageTypes.Add(112, "تصویر اعلامیه جدیدترین تغییرات در روزنامه رسمی");
            imageTypes.Add(113, "تصویر سند مالکیت شرکت یا  اجاره");
            imageTypes.Add(114, "تصویر رسید آخرین پرداخت لیبست بیمه");
            imageTypes.Add(115, "نمونه قرارداد خودرو");
            imageTypes.Add(116, "تصویر آخرین مدرک تحصیلی ");
            imageTypes.Add(117, " تصویر آخرین مدارک تحصیلی اعضای شرکت ");
            imageTypes.Add(120, "تصویر نامه ناوگان مجاز ");
            imageTypes.Add(121, "سند مالکیت خودرو  ");
            imageTypes.Add(122, "تصویرمعاینه فنی خودرو");
            imageTypes.Add(123, "تصویر پرداخت عوارض تهران من");
            imageTypes.Add(124, "تصویر پروانه موتور سیکلت");
            imageTypes.Add(125, "تصویر کارت ملی");
            imageTypes.Add(126, "تصویر گواهی  عدم سوء پیشینه");
            imageTypes.Add(127, "تصویر  گواهی عدم اعتیاد");
            imageTypes.Add(128, "تصویر وکالت نامه");
            imageTypes.Add(129, "تصویر کارت ملی");
            imageTypes.Add(130, "تصویر گواهی مالکیت");
            imageTypes.Add(131, "تصویر پرداخت عوارض تهران من");
            imageTypes.Add(132, "تصویر راننده");
            imageTypes.Add(133, "تصویر کارت سلامت");
            imageTypes.Add(134, "تصویر عدم سوء پیشینه");
            imageTypes.Add(135, "سند اجاره نامه یا مالکیت شرکت ");
            imageTypes.Add(136, " تصویر لیست بیمه ");
            imageTypes.Add(137, " تصویر گواهینامه راننده ");
            imageTypes.Add(138, "تصویرمعاینه فنی موتورسیکلت");
            imageTypes.Add(139, "تصویر کارت سلامت ");
            imageTypes.Add(140, " تصویر عدم سوء پیشینه");
            imageTypes.Add(141, "تصویر ضمانت نامه معرف ");
            imageTypes.Add(142, " تعهدنامه محضری شرکت");
            imageTypes.Add(143, "گزارش ادمین برای پروانه بهره برداری");
            imageTypes.Add(144, "تصویر پشت گواهی نامه  راننده");
            imageTypes.Add(145, "تصویر کارت پایان خدمت سربازی راننده");
            imageTypes.Add(146, "تصویر پشت گواهی نامه فرم پروانه فعالیت");
            imageTypes.Add(147, "تصویر تعد نامه پروانه فعالیت");
        }
    }
}
