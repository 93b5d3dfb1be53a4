/*
 * Declares a tree of string expression fragments that enumerate their children, link to a parent,
 * and can add or remove children.
 */
namespace Quatelio.Core
{
    public interface IStringExpression : System.Collections.Generic.IEnumerable<IStringExpression>
    {
        string Expression { get; }
        string SimplifiedExpression { get; }
        IStringExpression Parent { get; set; }
        void RemoveAt(int index);

    }
    public interface IComplexExpression
    {
        void Add(IStringExpression expressionFragment);
    }
}
