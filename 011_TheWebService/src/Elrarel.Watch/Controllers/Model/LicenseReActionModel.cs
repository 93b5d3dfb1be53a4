/*
 * Pairs a license id with a free-text description.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class LicenseReActionModel
    {
        public Int32 LicenseId { get; set; }

        public string Description { get; set; }
    }
}
