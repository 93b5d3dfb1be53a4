/*
 * Wraps a LicensingModel and a vehicle together with document strings and a user-acceptance flag.
 * It validates only its own top-level attributes into 606-coded errors and returns null when all
 * pass.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elrarel.Models.Core;

namespace Elrarel.Web.Controllers.Model
{
    public class LicensingViewModel2
    {

        /// <summary>
        /// Required here only rejects a null Licensing. This class's Validate does not check the
        /// attributes inside it, so LicensingModel.Validate has to be called as well.
        /// </summary>
        [Required]
        public LicensingModel Licensing { get; set; }



        /// <summary>
        /// Required on an int never fails, so Model is effectively unchecked.
        /// </summary>
        [Required]
        public int Model { get; set; }

        [Required]
        public VehicleModel Vehicle { get; set; }

        public bool AcceptByUser { get; set; }

    
        public string GreenLicensingImage { get; set; }
        public string TechnicalLicensingImage { get; set; }
        public string CommitmentImage { get; set; }
        public string ShamsiAccountBirthDate { get; set; }
        public string LicensingInsuranceImage { get; set; }


        public string LicensingLetterOfCommitment { get; set; }


        /// <summary>
        /// validate all fiels
        /// </summary>
        /// <returns>the validation errors, or null if valid</returns>
        public List<ErrorMessageViewModel> Validate()
        {
            ValidationContext context = new ValidationContext(this, null, null);
            var results = new List<ValidationResult>();

            bool isValid = Validator.TryValidateObject(this, context, results, validateAllProperties: true);

            List<ErrorMessageViewModel> result = new List<ErrorMessageViewModel>();
            if (!isValid)
            {
                foreach (var vr in results)
                {

                    result.Add(new ErrorMessageViewModel
                    {
                        ErrorCode = 606,
                        ErrorMessage = vr.ErrorMessage
                    });
                }

                // Same contract as LicensingModel.Validate: an error list on failure, null on
                // success.
                return result;
            }

            else
                return null;
        }
    }

}
