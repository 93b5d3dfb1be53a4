/*
 * Checks the grade-acceptance and licence-cancellation refusals that CompaniesService makes before
 * any database access. The grading test swaps the static SystemSettings.DbSettingItems and
 * restores the earlier value in a finally block, so later tests see unchanged settings even if an
 * assertion fails.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Elrarel.Companies.Services;
using Elrarel.Web.Share;
using Xunit;

namespace Elrarel.Tests.Domain
{
    /// <summary>The company licence checks CompaniesService makes before it opens the database.</summary>
    public class CompanyLicensingTests
    {
        [Fact]
        public async Task Grade_is_refused_while_grading_is_off()
        {
            // Relies on the default settings leaving grading off.
            var result = await CompaniesService.AcceptGradeAsync(7, 2);

            Assert.False(result.IsSuccessful);
            Assert.Equal("رتبه بندی غیر فعال است", result.Message);
        }

        [Fact]
        public async Task With_grading_on_a_grade_below_one_is_refused()
        {
            var settings = SystemSettings.DbSettingItems;
            // Replaces the settings with a list holding a single item, which per the test's name
            // turns grading on.
            SystemSettings.DbSettingItems = new DbSettings { DbItems = new List<SystemSettingModel> { new SystemSettingModel { SettingId = 35, Value = "1" } } };
            try
            {
                var result = await CompaniesService.AcceptGradeAsync(7, 0);

                Assert.False(result.IsSuccessful);
                Assert.Equal("رتبه انتخاب شده نا معتبر است", result.Message);
            }
            finally
            {
                SystemSettings.DbSettingItems = settings;
            }
        }

        [Fact]
        public async Task Licence_cancel_without_a_reason_is_refused()
        {
            // A reason made of only a space counts as missing.
            var result = await CompaniesService.CancelCompanyLicensingIdAsync(7, " ");

            Assert.False(result.IsSuccessful);
            Assert.Equal("علت رد درخواست را وارد سازید", result.Message);
        }
    }
}
