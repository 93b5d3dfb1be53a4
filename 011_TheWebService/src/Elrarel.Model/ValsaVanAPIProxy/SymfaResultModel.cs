/*
 * Pairs an int status with its name as text.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class SymfaResultModel
    {
        public int Status { get; set; }
        
        public string StatusName { get; set; }
    }
}
