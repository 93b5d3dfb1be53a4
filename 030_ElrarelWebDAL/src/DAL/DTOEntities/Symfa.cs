using System;

#region

#endregion

namespace Elrarel.Web.DAL
{
    public class Symfa
    {
        /// <summary>
        ///     main primary key
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        ///     the plateno is equal to Vehicleid
        /// </summary>
        public int? PlateNo { get; set; }

        /// <summary>
        ///     the main service input that is consist of Vin and PlateNo
        /// </summary>
        public string Vin { get; set; }

        /// <summary>
        ///     whether the request is valid or not
        /// </summary>
        public bool? IsValidRequest { get; set; }

        /// <summary>
        ///     The date at which the service is called
        /// </summary>
        public DateTime? InquiryDate { get; set; }

        /// <summary>
        ///     The service output is stored in xml format string
        /// </summary>
        public string ServiceResult { get; set; }

        /// <summary>
        ///     whether the result is valid or not
        /// </summary>
        public bool? IsValidResult { get; set; }

        public bool? IsDeleted { get; set; }

        public string CodeMapper { get; set; }
    }
}
