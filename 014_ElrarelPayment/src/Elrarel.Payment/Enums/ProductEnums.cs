namespace Elrarel.Payment.Services
{
    /// <summary>
    /// ProductTypes.ProductTypeId as the customize price lists use them (005 EvnemexProductService has the same product
    /// kinds by number; 006 and 008 agree on 2, 3, 4). No source gives ChangeUser's: it takes 1, the one left below 5.
    /// </summary>
    internal enum ProductTypeEnum
    {
        ChangeUser = 1,
        CompanyLicense = 2,
        VehicleLicense = 3,
        Driver = 4,
        CheckOperator = 5,
        SabtAhvalInquiry = 6,
        SymfaInquiry = 7,
        DailyTrafficTax = 8,
        WeightOverLoad = 9,
        TrafficLicenseNightPass = 13,
        TrafficLicenseOdd_EvenPass = 14
    }

    /// <summary>
    /// vwProductDetails.IsNewStateId: renewal 0, new licence 1, both 2 (005 EvnemexProductService, 006 LicenseState)
    /// </summary>
    internal enum IsNewState
    {
        Edit = 0,
        New = 1,
        Both = 2
    }

    internal enum RequestTypeState
    {
        New = 1
    }

    internal static class PriceList
    {
        internal static class VehicleLicense
        {
            /// <summary>
            /// ProductsPeriods.PeriodId of the vehicle licence without Sipaad (6 in 005 and 008)
            /// </summary>
            internal enum Period
            {
                TwoMonths = 6
            }
        }
    }
}
