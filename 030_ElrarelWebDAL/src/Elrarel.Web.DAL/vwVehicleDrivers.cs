/*
 * Holds one vehicle-driver link row as read/write auto-properties with no behaviour. It combines
 * the link's own state and dates, the vehicle and its owner, and the driver with certificate
 * flags. VehicleDriverId, DriverId and VehicleId are the only non-nullable members, so they read 0
 * when unset while the rest start as null.
 */
using System;
namespace Elrarel.Web.DAL
{
    public class vwVehicleDrivers
    {

        public int VehicleDriverId { get; set; }
        /// <summary>
        /// IsValid, IsDeleted, VehicleIsDeleted and DriverIsDeleted are four separate flags. None
        /// is computed from the others or from the deleted and rejected dates.
        /// </summary>
        public Nullable<bool> IsValid { get; set; }
        public Nullable<System.DateTime> DeletedByDriverDate { get; set; }
        public Nullable<System.DateTime> DeletedByVehicleOwnerDate { get; set; }
        public Nullable<System.DateTime> RejectedDate { get; set; }
        public Nullable<System.DateTime> AcceptedDate { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<bool> IsAddedByOwner { get; set; }
        public string VIN { get; set; }
        public Nullable<int> PlateNo { get; set; }
        /// <summary>
        /// Because this string property is named System, expressions inside this class that start
        /// with System bind here, not to the namespace.
        /// </summary>
        public string System { get; set; }
        public string StyleTip { get; set; }
        public string Color { get; set; }
        public Nullable<int> Model { get; set; }
        public Nullable<int> CarUsageId { get; set; }
        public Nullable<int> CarCategoryId { get; set; }
        public string VehicleOwnerFullName { get; set; }
        public string VehicleOwnerMobileNumber { get; set; }
        public string VehcleOwnerUserName { get; set; }
        public string VehicleOwnerNationalCode { get; set; }
        public string CarUsageTitle { get; set; }
        public string CarCategoryTitle { get; set; }

        public Nullable<bool> IsUtcmsUpdated { get; set; }
        public Nullable<System.DateTime> DeletedByAdminDate { get; set; }


        public string Description { get; set; }
        public Nullable<System.DateTime> UtcmsCheckdDate { get; set; }




        // driver
        public int DriverId { get; set; }
        public Nullable<bool> IsDeleted { get; set; }

        public Guid? VehicleGUID { get; set; }

        ////Vehicle
        public Nullable<int> VehicleLicenseStatusId { get; set; }
        public Nullable<bool> VehicleIsDeleted { get; set; }


        public int VehicleId { get; set; }
        public string LicenseStatusTitle { get; set; }
        public string DriverFullName { get; set; }
        public string DriverNationalCode { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// These four certificate flags are held apart from the DriverCertificates string, and
        /// writing one does not change the other.
        /// </summary>
        public Nullable<bool> CertificateP1 { get; set; }
        public Nullable<bool> CertificateP2 { get; set; }
        public Nullable<bool> CertificateP3 { get; set; }
        public Nullable<bool> CertificateVIP { get; set; }
        public Nullable<System.Guid> DriverGUID { get; set; }
        public string DriverUserName { get; set; }
        public string RequestedBy { get; set; }
        public Nullable<bool> DriverIsDeleted { get; set; }
        public string DriverLicenseStatusTitle { get; set; }
        public Nullable<int> DriverLicenseStatusId { get; set; }
        public string MISPlate { get; set; }


        public string DriverCertificates { get; set; }
    }
}
