namespace Elrarel.Sipaad.SipaadWebServices{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EventTypeEnum {

        SimplePoint = 0,

        BOLStart = 1,

        BOLEnd = 2,

        BOLCreate = 3,

        BOLCancel = 4,

        BOLUpdate = 5,

        برق_اصلی_قطع = 6,

        برق_اصلی_وصل = 7,

        کاهش_سطح_باطری_داخلی = 8,

        وصل_سوئیچ = 9,

        قطع_سوئیچ = 10,

        قطع_آنتن_GPS = 11,

        اتصال_کوتاه_آنتن_GPS = 12,

        اختلال_در_داده_ورودی_CAN = 13,

        اختلاف_سرعت_دریافتی_از_GPS_و_سنسور_خودور = 14,

        فعال_شدن_GSensor = 15,

        حرکت_با_سرعت_غیر_مجاز = 16,

        شروع_توقف = 17,

        خروج_از_توقف = 18,

        جداشدن_دستگاه_از_خودرو = 19,

        وصل_شدن_دستگاه_به_خودرو = 20,

        GPS_Jamming = 21,

        GSM_Jamming = 22,

        افزایش_سطح_سوخت_باک_خودرو = 23,

        ورود_به_محدوده_جغرافیایی = 24,

        خروج_از_محدوده_جغرافیایی = 25,

        تغییر_جهت = 26,

        پرش_داده = 27,

        قطع_سیگنال_GNSS = 28,

        قطع_سیگنال_GPS = 29,
    }
}
