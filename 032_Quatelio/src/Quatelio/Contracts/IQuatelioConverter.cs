/*
 * Single-method contract turning one object value into another.
 */
namespace Quatelio.Core
{
    public interface IQuatelioConverter
    {
        object Convert(object value);
    }
}
