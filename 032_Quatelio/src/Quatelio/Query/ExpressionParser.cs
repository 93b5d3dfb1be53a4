/*
 * Splits a string into a tree by parentheses. Text outside parentheses becomes SimpleExpression
 * leaves, and each parenthesised group becomes a nested ComplexExpression. The recursive Parse
 * shares one CharEnumerator, so each nested call consumes input up to its matching ')'. Parsing
 * throws on unbalanced parentheses. A ComplexExpression can rebuild its text or replace groups
 * with numbered placeholders, and both results are cached until the fragments change.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Quatelio.Core
{
    public class ExpressionParser
    {
        /// <summary>
        /// Example: "a(b)c" gives Complex[Simple "a", Complex[Simple "b"], Simple "c"]. Input
        /// without parentheses gives one SimpleExpression, and an empty string gives null.
        /// </summary>
        public static IStringExpression Parse(string expression)
        {
            var enumerator = expression.GetEnumerator();
            var ret = Parse(enumerator, true);
            if (enumerator.MoveNext())
                throw new Exception("Expression Parse Error!");
            return ret;
        }

        /// <summary>
        /// isRoot marks the outermost level, where a ')' is an error and running out of input is
        /// normal. Nested levels are the other way round.
        /// </summary>
        private static IStringExpression Parse(CharEnumerator source, bool isRoot = false)
        {
            IStringExpression ret = null;
            var sb = new StringBuilder();
            while (source.MoveNext())
            {

                switch (source.Current)
                {
                    case '(':
                        // Text gathered before the '(' is stored as its own fragment before the
                        // group is parsed.
                        var str = sb.ToString();
                        if (!string.IsNullOrEmpty(str))
                        {
                            sb = new StringBuilder();
                            SimpleExpression simpleExpression = new SimpleExpression(str);
                            if (ret == null)
                                ret = new ComplexExpression();
                            ((ComplexExpression)ret).Add(simpleExpression);
                        }
                        var subQuery = Parse(source);
                        // An empty group "()" returns null and adds nothing, so "a()b" yields
                        // fragments "a" and "b" and rebuilds as "ab".
                        if (subQuery != null)
                        {
                            if (ret == null)
                                ret = new ComplexExpression();
                            ((ComplexExpression)ret).Add(subQuery);
                        }
                        break;
                    case ')':
                        var str2 = sb.ToString();
                        if (!string.IsNullOrEmpty(str2))
                        {
                            sb = new StringBuilder();
                            SimpleExpression simpleExpression = new SimpleExpression(str2);
                            if (ret == null)
                                ret = new ComplexExpression();
                            ((ComplexExpression)ret).Add(simpleExpression);
                        }
                        // A ')' at the root has no matching '(' before it.
                        if (isRoot)
                            throw new Exception("Expression Parse Error!");
                        // Nested groups always return a ComplexExpression or null, never a bare
                        // SimpleExpression, so Expression puts parentheses back around them.
                        return ret;
                    default:
                        sb.Append(source.Current);
                        break;
                }
            }
            // Input ran out while a '(' was still unclosed.
            if (!isRoot)
                throw new Exception("Expression Parse Error!");
            if (ret == null)
            {
                string str = sb.ToString();
                if (string.IsNullOrEmpty(str))
                    return null;
                return new SimpleExpression(str);
            }
            else
            {
                var str = sb.ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    SimpleExpression simpleExpression = new SimpleExpression(str);
                    if (ret == null)
                        ret = new ComplexExpression();
                    ((ComplexExpression)ret).Add(simpleExpression);
                }
                return ret;
            }
        }
    }

    /// <summary>
    /// Leaf text fragment. It enumerates only itself, so callers can iterate leaves and composites
    /// alike.
    /// </summary>
    public class SimpleExpression : IStringExpression, IEnumerable<IStringExpression>
    {
        public virtual string Expression { get; protected set; }

        public string SimplifiedExpression => Expression;

        /// <summary>
        /// Set by ComplexExpression.Add when the leaf is attached.
        /// </summary>
        public IStringExpression Parent { get; set; }

        public SimpleExpression(string expression)
        {
            this.Expression = expression;
        }

        public IEnumerator<IStringExpression> GetEnumerator()
        {
            yield return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            yield return this;
        }

        public void UpdateExpression(string expression)
        {
            Expression = expression;
        }

        public void RemoveAt(int index)
        {
            return;
        }
    }

    public class ComplexExpression : IStringExpression, IEnumerable<IStringExpression>, IComplexExpression
    {
        string _expression;
        /// <summary>
        /// Rebuilds the source text: leaves are added verbatim, and nested groups are wrapped in
        /// parentheses, so "a(b)c" round-trips.
        /// </summary>
        public string Expression
        {
            get
            {
                if (_expression == null)
                {
                    var sb = new StringBuilder();
                    foreach (var ef in Fragments)
                    {
                        if (ef is SimpleExpression)
                            sb.Append(ef.Expression);
                        else
                        {
                            sb.Append('(');
                            sb.Append(ef.Expression);
                            sb.Append(')');
                        }
                    }
                    _expression = sb.ToString();
                }
                return _expression;
            }
        }

        string _simplifiedExpression;
        /// <summary>
        /// Nested groups are replaced by " $#n$ ", where n is the group's position among all
        /// fragments, leaves included. Example: "a(b)c" gives "a $#1$ c".
        /// </summary>
        public string SimplifiedExpression
        {
            get
            {
                if (_simplifiedExpression == null)
                {
                    var sb = new StringBuilder();
                    int index = 0;
                    foreach (var ef in Fragments)
                    {
                        if (ef is SimpleExpression)
                            sb.Append(ef.Expression);
                        else
                        {
                            sb.Append(" $#");
                            sb.Append(index);
                            sb.Append("$ ");
                        }
                        index++;
                    }
                    _simplifiedExpression = sb.ToString();
                }
                return _simplifiedExpression;
            }
        }

        public IStringExpression Parent { get; set; }

        protected List<IStringExpression> Fragments = new List<IStringExpression>();

        /// <summary>
        /// Sets the child's Parent and clears both caches so the next read rebuilds them.
        /// </summary>
        public void Add(IStringExpression expressionFragment)
        {
            expressionFragment.Parent = this;
            Fragments.Add(expressionFragment);
            _expression = null;
            _simplifiedExpression = null;
        }

        public IEnumerator<IStringExpression> GetEnumerator()
        {
            return Fragments.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Fragments.GetEnumerator();
        }

        /// <summary>
        /// Later fragments shift down one position, so placeholder numbers in SimplifiedExpression
        /// change; this is why the caches are cleared.
        /// </summary>
        public void RemoveAt(int index)
        {
            Fragments.RemoveAt(index);
            _expression = null;
            _simplifiedExpression = null;
        }
    }
}
