namespace Elrarel.Sipaad.SipaadWebServices {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SipaadWebServices.IGSITMBOLSoap")]
    public interface IGSITMBOLSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS01_InsertBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS01_InsertBOL(string CompanyCode, int Salt, string HashedValue, BOLCnt bol, int InsertTime, GPSCnt InsertPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS01_InsertBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS01_InsertBOLAsync(string CompanyCode, int Salt, string HashedValue, BOLCnt bol, int InsertTime, GPSCnt InsertPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS01_InsertBOLList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS01_InsertBOLList(string CompanyCode, int Salt, string HashedValue, BOLCnt[] bol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS01_InsertBOLList", ReplyAction="*")]
        System.Threading.Tasks.Task WS01_InsertBOLListAsync(string CompanyCode, int Salt, string HashedValue, BOLCnt[] bol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS03_StartBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS03_StartBOL(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, string CarrerNaCode, int StartTime, GPSCnt StartPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS03_StartBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS03_StartBOLAsync(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, string CarrerNaCode, int StartTime, GPSCnt StartPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS04_EndBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS04_EndBOL(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, string CarrerNaCode, int ReciptNo, int ReciptTime, int EndTime, GPSCnt EndPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS04_EndBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS04_EndBOLAsync(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, string CarrerNaCode, int ReciptNo, int ReciptTime, int EndTime, GPSCnt EndPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS05_CancelBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS05_CancelBOL(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, int CancelTime, GPSCnt CancelPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS05_CancelBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS05_CancelBOLAsync(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, int CancelTime, GPSCnt CancelPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS06_InsertBOLTrack", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS06_InsertBOLTrack(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, DeviceInfoCnt[] BOLPositions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS06_InsertBOLTrack", ReplyAction="*")]
        System.Threading.Tasks.Task WS06_InsertBOLTrackAsync(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode, DeviceInfoCnt[] BOLPositions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS08_InsertBOLDaily", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS08_InsertBOLDaily(string CompanyCode, int Salt, string HashedValue, BOLDailyCnt bol, int InsertTime, GPSCnt InsertPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS08_InsertBOLDaily", ReplyAction="*")]
        System.Threading.Tasks.Task WS08_InsertBOLDailyAsync(string CompanyCode, int Salt, string HashedValue, BOLDailyCnt bol, int InsertTime, GPSCnt InsertPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS08_InsertBOLDailyList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS08_InsertBOLDailyList(string CompanyCode, int Salt, string HashedValue, BOLDailyCnt[] bol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS08_InsertBOLDailyList", ReplyAction="*")]
        System.Threading.Tasks.Task WS08_InsertBOLDailyListAsync(string CompanyCode, int Salt, string HashedValue, BOLDailyCnt[] bol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS09_CancelBOLDaily", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS09_CancelBOLDaily(string CompanyCode, int Salt, string HashedValue, string BOLDailyTraceCode, int CancelTime, GPSCnt CancelPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS09_CancelBOLDaily", ReplyAction="*")]
        System.Threading.Tasks.Task WS09_CancelBOLDailyAsync(string CompanyCode, int Salt, string HashedValue, string BOLDailyTraceCode, int CancelTime, GPSCnt CancelPosition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS10_GetBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS10_GetBOL(string CompanyCode, int Salt, string HashedValue, string FromDate, string ToDate, int StartRow, string PostalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS10_GetBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS10_GetBOLAsync(string CompanyCode, int Salt, string HashedValue, string FromDate, string ToDate, int StartRow, string PostalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS15_InquiryBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS15_InquiryBOL(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS15_InquiryBOL", ReplyAction="*")]
        System.Threading.Tasks.Task WS15_InquiryBOLAsync(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS22_GetSystemOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS22_GetSystemOptions(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS22_GetSystemOptions", ReplyAction="*")]
        System.Threading.Tasks.Task WS22_GetSystemOptionsAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS23_UpdateFrighterDriver", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS23_UpdateFrighterDriver(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN, string DriverNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS23_UpdateFrighterDriver", ReplyAction="*")]
        System.Threading.Tasks.Task WS23_UpdateFrighterDriverAsync(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN, string DriverNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS25_DeleteFrighterDriver", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS25_DeleteFrighterDriver(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN, string DriverNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS25_DeleteFrighterDriver", ReplyAction="*")]
        System.Threading.Tasks.Task WS25_DeleteFrighterDriverAsync(string CompanyCode, int Salt, string HashedValue, string PlaqueType, string PlaqueID, int PlaqueSN, string DriverNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS31_GetBaseInfoGoodType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS31_GetBaseInfoGoodType(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS31_GetBaseInfoGoodType", ReplyAction="*")]
        System.Threading.Tasks.Task WS31_GetBaseInfoGoodTypeAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS32_GetBaseInfoLoadingType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS32_GetBaseInfoLoadingType(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS32_GetBaseInfoLoadingType", ReplyAction="*")]
        System.Threading.Tasks.Task WS32_GetBaseInfoLoadingTypeAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS33_GetBaseInfoPackingType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS33_GetBaseInfoPackingType(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS33_GetBaseInfoPackingType", ReplyAction="*")]
        System.Threading.Tasks.Task WS33_GetBaseInfoPackingTypeAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS34_GetBaseInfoGood", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS34_GetBaseInfoGood(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS34_GetBaseInfoGood", ReplyAction="*")]
        System.Threading.Tasks.Task WS34_GetBaseInfoGoodAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS43_GetBaseInfoProvinceCity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS43_GetBaseInfoProvinceCity(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS43_GetBaseInfoProvinceCity", ReplyAction="*")]
        System.Threading.Tasks.Task WS43_GetBaseInfoProvinceCityAsync(string CompanyCode, int Salt, string HashedValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS24_Export_PDF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS24_Export_PDF(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS24_Export_PDF", ReplyAction="*")]
        System.Threading.Tasks.Task WS24_Export_PDFAsync(string CompanyCode, int Salt, string HashedValue, string BOLTraceCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Test_EndBOL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Test_EndBOL(string CompanyCode, int Salt, string HashedValue, bolend bolendparam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Test_EndBOL", ReplyAction="*")]
        System.Threading.Tasks.Task Test_EndBOLAsync(string CompanyCode, int Salt, string HashedValue, bolend bolendparam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS44_GetBolCountByCompanyNationalCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS44_GetBolCountByCompanyNationalCode(string CompanyCode, int Salt, string HashedValue, string From, string To, string CompanyNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS44_GetBolCountByCompanyNationalCode", ReplyAction="*")]
        System.Threading.Tasks.Task WS44_GetBolCountByCompanyNationalCodeAsync(string CompanyCode, int Salt, string HashedValue, string From, string To, string CompanyNationalCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS80_HasBolByTraceCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void WS80_HasBolByTraceCode(string CompanyCode, int Salt, string HashedValue, string TraceCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WS80_HasBolByTraceCode", ReplyAction="*")]
        System.Threading.Tasks.Task WS80_HasBolByTraceCodeAsync(string CompanyCode, int Salt, string HashedValue, string TraceCode);
    }
}
