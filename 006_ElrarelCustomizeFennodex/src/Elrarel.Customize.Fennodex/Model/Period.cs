namespace Model.Transport
{
    /// <summary>
    /// دوره اعتبار پروانه (ProductsPeriods.PeriodId)؛ 12: یک سال | 13: یک سال با یک سال سیپاد
    /// </summary>
    public enum Period
    {
        M12 = 12,
        M12S12 = 13,
    }
}
