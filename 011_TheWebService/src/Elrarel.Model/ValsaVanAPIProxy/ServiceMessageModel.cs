/*
 * Wraps one message string under a lowercase property name.
 */
namespace Elrarel.ValsaVanAPIProxy.Models
{
    public class ServiceMessageModel
    {
        public string message { get; set; }
    }
}
