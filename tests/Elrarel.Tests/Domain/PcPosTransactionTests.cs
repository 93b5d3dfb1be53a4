/*
 * Checks that PcPosTransactionController.SaveTransaction refuses a null transaction body with a
 * message, before it reaches the database.
 */
using System.Threading.Tasks;
using Elrarel.Web.PcPos.Controllers;
using Xunit;

namespace Elrarel.Tests.Domain
{
    public class PcPosTransactionTests
    {
        [Fact]
        public async Task Save_transaction_without_a_body_is_refused_before_the_database()
        {
            var result = await new PcPosTransactionController().SaveTransaction(null);

            Assert.False(result.IsSuccessful);
            Assert.Equal("اطلاعات تراکنش ارسال نشده است", result.Message);
        }
    }
}
