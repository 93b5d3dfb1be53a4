/*
 * Lists kinds of image, each with a Persian display label in a DescriptionAttribute that code can
 * read by reflection.
 */
using System.ComponentModel;

namespace Elrarel.Utcms.Enums {
    /// <summary>
    /// Values are explicit and start at 1, so default(ImageFields), which is 0, names no member;
    /// persisted numbers depend on these values.
    /// </summary>
    public enum ImageFields {
        [Description("تصویر متقاضی")]
        PersonImage = 1,
        [Description("تصویر کارت ماشین")]
        CarCardImg = 2,
        [Description("تصویر پشت کارت ماشین")]
        CarCardBackImg = 3,
        [Description("بیمه نامه شخص ثالث")]
        CarInsuranceImg = 4,
        [Description("معاینه فنی")]
        CarTechnicalDiagnosisImg = 5,
        [Description("تعهدنامه نصب تجهیزات")]
        CarCommitmentGPSImg = 6,
        [Description("تعهدنامه حسن انجام کار")]
        CarGoodWorkDoneImg = 7,
        [Description("سفته")]
        PrimissoryNoteImg = 8,
        [Description("پروانه")]
        Image = 9,
        [Description("کارت هوشمند")]
        SmartEquipmentImg = 10,
        [Description("کارت سبز")]
        RqsGreenDoc = 11
    }
}
