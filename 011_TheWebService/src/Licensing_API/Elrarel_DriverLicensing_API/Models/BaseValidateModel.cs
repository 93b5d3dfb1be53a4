/*
 * Gives every model that inherits it a Validate method, which runs all DataAnnotations attributes
 * on the derived instance and reports each failure as an ErrorMessageViewModel with code 606.
 */
using Elrarel.Models.Core;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Elrarel.Web.Controllers.Utilities
{
    public class BaseValidateModel
    {
        /// <summary>
        /// Returns null when the model is valid, so callers test for null rather than for an empty
        /// list. Otherwise it returns one entry per failed attribute, carrying that attribute's
        /// message.
        /// </summary>
        public List<ErrorMessageViewModel> Validate()
        {
            var context = new ValidationContext(this, serviceProvider: null, items: null);
            var results = new List<ValidationResult>();
            // Because the context wraps this, a subclass such as DriverLicensingViewModel is
            // checked against its own attributes. validateAllProperties: true is what makes the
            // RegularExpression checks run alongside Required.
            bool validationResult = Validator.TryValidateObject(this, context, results, validateAllProperties: true);
            List<ErrorMessageViewModel> errorList = new List<ErrorMessageViewModel>();
            if (!validationResult)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ValidationResult item in results)
                {
                    errorList.Add(new ErrorMessageViewModel()
                    {
                        ErrorCode = 606,
                        ErrorMessage = item.ErrorMessage
                    });
                }
                return errorList;
            }

            return null;
        }
    }
}
