/*
 * Holds a vehicle query result with the owner's first name and national code. Every property is a
 * string, including counts and dates such as AxelNo, Capacity, CylinderNo and InstallDate, so
 * callers must parse them.
 */
using System;

namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class NewVehilceQueryContentModel
    {
        public string Sid { get; set; }
        public string Vin { get; set; }
        public string Fuel { get; set; }
        public string Type { get; set; }
        public string Usage { get; set; }
        public string AxelNo { get; set; }
        public string Message { get; set; }
        public string Capacity { get; set; }
        public string EngineNo { get; set; }
        public string SubUsage { get; set; }
        public string ChassisNo { get; set; }
        public string FirstName { get; set; }
        public string MainColor { get; set; }
        public string CylinderNo { get; set; }
        public string IssuePlace { get; set; }
        public string InstallDate { get; set; }
        public string PlateNumber { get; set; }
        public string SecondColor { get; set; }
        public string NationalCode { get; set; }
    }
}
