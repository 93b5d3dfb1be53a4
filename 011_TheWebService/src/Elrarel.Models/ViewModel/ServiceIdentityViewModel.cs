/*
 * Holds a person's identity fields, with the birth date both as a DateTime and as a separate
 * string, plus a list of error texts.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Web.Controllers.Model
{
    public class ServiceIdentityViewModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FatherName { get; set; }
        public string NationalCode { get; set; }
        public int ShenasnameNo { get; set; }
        public DateTime BirthDate { get; set; }
        public string PersianBirthDate { get; set; }
        public List<string> DetailError { get; set; }
    }
}
