/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Elrarel.CaptchaGenerators
{
    internal class NotImplementedCaptcha
    {
    }
}
