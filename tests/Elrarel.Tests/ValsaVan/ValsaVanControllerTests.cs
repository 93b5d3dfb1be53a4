/*
 * Calls three proxy controllers directly, outside any web host, with sample identifiers. Each test
 * checks that the controller returns a failed ServiceResult whose message starts with a prefix
 * specific to that controller.
 */
using System.Threading.Tasks;
using Elrarel.Share;
using Elrarel.ValsaVanAPIProxy.Controllers;
using Xunit;

namespace Elrarel.Tests.ValsaVan
{
    /// <summary>Each inquiry looks in its cache table first, so without a database it stops there with its own message.</summary>
    public class ValsaVanControllerTests
    {
        [Fact]
        public async Task ShahkarMatchingStopsAtItsCache()
        {
            var result = (ServiceResult)await new ShahkarController().Matching("09121234567", "0012345679");
            Assert.False(result.IsSuccessful);
            // StartsWith rather than Equal lets the message carry further text after the fixed
            // prefix.
            Assert.StartsWith("در روند اعتبار سنجی شماره موبایل و کد ملی خطایی پیش آمده", result.Message);
        }

        [Fact]
        public async Task SabtAhvalInquiryStopsAtItsCache()
        {
            var result = (ServiceResult)await new SabtAhvalController().Inquiry("13600101", "0012345679");
            Assert.False(result.IsSuccessful);
            Assert.StartsWith("در روند اعتبار سنجی ثبت احوال خطایی پیش آمده", result.Message);
        }

        [Fact]
        public async Task SabtSherkatInquiryStopsAtItsCache()
        {
            // The company inquiry takes one identifier, unlike the two-argument inquiries above.
            var result = (ServiceResult)await new SabtSherkatController().Inquiry("10101234567");
            Assert.False(result.IsSuccessful);
            Assert.StartsWith("در روند اعتبار سنجی ثبت شرکت ها خطایی پیش آمده", result.Message);
        }
    }
}
