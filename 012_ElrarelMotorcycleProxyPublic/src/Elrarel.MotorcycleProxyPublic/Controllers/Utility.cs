/*
 * Validates a Motorcycles entity and an accompanying licensing record before further processing.
 * The single method runs a fixed sequence of checks, most of them on null. Each failed check
 * appends a numeric code to an error string. It returns false if any check failed, and passes back
 * an error object that carries the checked entity and those codes.
 */
using Elrarel.MotorcycleProxy.Model;
using Elrarel.Web.DAL;

namespace Elrarel.MotorcycleProxy
{
    public class Utility
    {
        /// <summary>
        /// The out parameter is always assigned, even when every check passes, so callers can read
        /// errorResult.Motorcycle either way.
        /// </summary>
        public static bool CheckFieldsNotNull(Motorcycles model, out UseLessMotorcycleInformationModel errorResult, MotorcyclesServiceModel licensing)
        {
            bool result = true;
            errorResult = new UseLessMotorcycleInformationModel();
            errorResult.Motorcycle = new Motorcycles();
            errorResult.ErrorNumbers = "";

            // Replaces the freshly created Motorcycles from the line above, so
            // errorResult.Motorcycle refers to the caller's own model object.
            errorResult.Motorcycle = model;

            //VIN
            if (model.VIN == null)
            {
                result = false;
                // Plain assignment is enough because this is the first check and ErrorNumbers is
                // still empty, so code 0 always comes first when present.
                errorResult.ErrorNumbers = 0.ToString();
            }

            //License Image
            if (!string.IsNullOrEmpty(licensing.LicenseImage))
            {
                // The image is optional: a null or empty LicenseImage passes, and only a non-empty
                // value must begin with the JPEG base64 data-URI prefix. Its code 15 is checked
                // second, so it appears between 0 and 1.
                if (!licensing.LicenseImage.StartsWith("data:image/jpeg;base64,"))
                {
                    result = false;
                    // Adds a separator only when codes already exist. For example, with "0"
                    // already present this gives "0;15", and with an empty string it gives "15".
                    errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 15 : 15.ToString();
                }
            }

            //PlateNo
            if (model.PlateNo == null)
            {
                result = false;
                // Most checks below test only for null, so an empty string still passes.
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 1 : 1.ToString();
            }

            //Type
            if (model.Type == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 2 : 2.ToString();
            }

            //System
            if (model.System == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 3 : 3.ToString();
            }

            //Tip
            if (model.Tip == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 4 : 4.ToString();
            }

            //Model
            if (model.Model == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 5 : 5.ToString();
            }

            //EnginNo
            if (model.EngineNumber == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 6 : 6.ToString();
            }

            //ChassisNo
            if (model.ChassisNumber == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 7 : 7.ToString();
            }

            //UsageID
            if (model.UsageID <= 0)
            {
                // Treats zero and negative values as missing, since an int usage id has no null to
                // test.
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 8 : 8.ToString();
            }

            //Driver_FullName
            if (model.Driver_FullName == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 9 : 9.ToString();
            }

            //Driver_NationalCode
            if (model.Driver_NationalCode == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 10 : 10.ToString();
            }

            //Driver_BirthDate
            if (!model.Driver_BirthDate.HasValue)
            {
                // The birth date is nullable here, so HasValue is the missing-value test. Codes 11
                // and 12 are the last two in the order.
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 11 : 11.ToString();
            }

            //Driver_Phone
            if (model.Driver_Phone == null)
            {
                result = false;
                errorResult.ErrorNumbers += errorResult.ErrorNumbers.Length > 0 ? ";" + 12 : 12.ToString();
            }


            // False exactly when at least one code was appended, so result and a non-empty
            // ErrorNumbers always agree.
            return result;
        }

    }

}
