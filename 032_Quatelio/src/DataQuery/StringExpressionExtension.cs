/*
 * Helpers for a tree of string expressions whose SimpleExpression leaves hold text: they locate
 * text as a position (child index within a container plus character offset in a leaf), and they
 * search, truncate, replace or copy that text. ApplyRecursiveToParrent takes the found positions
 * and calls a manipulation's Apply on each container, then ApplyParent on that container's
 * ancestors. DynamicSelectManipulation rewrites SQL text in this way: Apply adds spec columns and
 * a join to a _Spec table in the inner query, and ApplyParent repeats those columns before each
 * FROM in outer queries. It also swaps numeric placeholders for filter text, and it relies on
 * state that Apply builds before any ApplyParent call. SpecOrderManipulation rewrites an ORDER BY
 * clause once, at the first level where it matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quatelio.Core
{
    public static class StringExpressionExtension
    {
        /// <summary>
        /// Yields every occurrence in the direct leaf children, skipping children before
        /// startPosition.ExpressionIndex; inside that child the search still starts at offset 0.
        /// With recursive set, non-leaf children are searched whole, and those positions name the
        /// nested container.
        /// </summary>
        public static IEnumerable<ExpressionPosition> AllPositionOf(this IStringExpression se, string value, ExpressionPosition startPosition = null, bool recursive = false)
        {
            int expressionIndex = 0;
            foreach (var exp in se)
            {
                if (startPosition != null && expressionIndex < startPosition.ExpressionIndex)
                {
                    expressionIndex++;
                    continue;
                }
                if (exp is SimpleExpression)
                {
                    int position = 0;
                    do
                    {
                        // A leaf "a FROM b FROM c" searched for "FROM " yields offsets 2 and 9;
                        // the next search starts one past each match, and a miss (-1 + 1 = 0) ends
                        // the loop.
                        position = exp.Expression.IndexOf(value, position);
                        if (position > -1)
                            yield return new ExpressionPosition(se, (SimpleExpression)exp, expressionIndex, position);
                        position++;
                    } while (position > 0);

                }
                else if (recursive)
                {
                    foreach (var p in exp.AllPositionOf(value, null, true))
                    {
                        yield return p;
                    }
                }
                expressionIndex++;
            }
        }

        /// <summary>
        /// Only the first match among direct leaf children is returned, with no recursion; null
        /// when nothing matches.
        /// </summary>
        public static ExpressionPosition PositionOf(this IStringExpression se, string value)
        {
            int expressionIndex = 0;
            foreach (var exp in se)
            {
                if (exp is SimpleExpression)
                {
                    var index = exp.Expression.IndexOf(value);
                    if (index > -1) return new ExpressionPosition(se, (SimpleExpression)exp, expressionIndex, index);
                }
                expressionIndex++;
            }
            return null;
        }

        /// <summary>
        /// startPosition must not be null; within its child the search starts at its StringIndex,
        /// and later children are searched from 0. The first match beyond endPosition returns null
        /// instead of searching on.
        /// </summary>
        public static ExpressionPosition PositionOf(this IStringExpression se, string value, ExpressionPosition startPosition, ExpressionPosition endPosition = null)
        {
            int expressionIndex = 0;
            foreach (var exp in se)
            {
                if (expressionIndex < startPosition.ExpressionIndex)
                {
                    expressionIndex++;
                    continue;
                }
                if (exp is SimpleExpression)
                {
                    int index;
                    if (expressionIndex == startPosition.ExpressionIndex)
                        index = exp.Expression.IndexOf(value, startPosition.StringIndex);
                    else
                        index = exp.Expression.IndexOf(value);

                    if (index > -1)
                    {
                        if (endPosition != null)
                        {
                            if (expressionIndex > endPosition.ExpressionIndex) return null;
                            if (expressionIndex == endPosition.ExpressionIndex && index > endPosition.StringIndex) return null;
                        }

                        return new ExpressionPosition(se, (SimpleExpression)exp, expressionIndex, index);
                    }
                }
                expressionIndex++;
            }
            return null;
        }
        /// <summary>
        /// Returns the first non-leaf child between the two child indexes, both inclusive, or null.
        /// </summary>
        public static IStringExpression GetInnerExpresssion(this IStringExpression se, ExpressionPosition from, ExpressionPosition to)
        {
            var extendtoions = se.ToList();
            for (int i = from.ExpressionIndex; i <= to.ExpressionIndex; i++)
                if (extendtoions[i] is ComplexExpression)
                    return extendtoions[i];
            return null;
        }

        /// <summary>
        /// The leaf is cut at stringIndex and every later child is removed, last first so the
        /// remaining indexes stay valid; if that child is not a leaf, nothing changes.
        /// </summary>
        public static void RemoveToEnd(this IStringExpression se, int expressionIndex, int stringIndex)
        {
            var extendtoions = se.ToList();
            if (extendtoions[expressionIndex] is SimpleExpression)
            {
                var ex = (SimpleExpression)extendtoions[expressionIndex];
                ex.UpdateExpression(ex.Expression.Substring(0, stringIndex));
                for (int i = extendtoions.Count - 1; i > expressionIndex; i--)
                    se.RemoveAt(i);
            }
        }

        /// <summary>
        /// Takes only the first match from each leaf, but always recurses into non-leaf children.
        /// </summary>
        public static IEnumerable<ExpressionPosition> FindRecursive(this IStringExpression se, string value)
        {
            int expressionIndex = 0;
            foreach (var exp in se)
            {
                if (exp is SimpleExpression)
                {
                    int index = exp.Expression.IndexOf(value);
                    if (index > -1)
                        yield return new ExpressionPosition(se, (SimpleExpression)exp, expressionIndex, index);
                }
                else
                {
                    foreach (var p in exp.FindRecursive(value))
                        yield return p;
                }
                expressionIndex++;
            }
        }

        /// <summary>
        /// Edits leaf text in place throughout the whole tree.
        /// </summary>
        public static void ReplaceAll(this IStringExpression se, string oldValue, string newValue)
        {
            foreach (var exp in se)
            {
                if (exp is SimpleExpression)
                {
                    ((SimpleExpression)exp).UpdateExpression(((SimpleExpression)exp).Expression.Replace(oldValue, newValue));
                }
                else
                {
                    ReplaceAll(exp, oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Builds a new tree of the same shape in which each leaf holds transformFunc(originalLeaf,
        /// text); the source tree is left unchanged.
        /// </summary>
        public static IStringExpression Transfer(this IStringExpression se, Func<IStringExpression, string, string> transformFunc)
        {
            if (se is SimpleExpression)
                return new SimpleExpression(transformFunc(se, se.Expression));
            else
            {
                var result = new ComplexExpression();
                foreach (var child in se)
                    result.Add(Transfer(child, transformFunc));
                return result;
            }
        }

        /// <summary>
        /// Each container is handled at most once; when Apply returns false its ancestors are
        /// skipped, and the climb stops at the first ancestor already handled or whose ApplyParent
        /// returns false. For two positions in the same container, only the first is applied. The
        /// input sequence is returned as it was given.
        /// </summary>
        public static IEnumerable<ExpressionPosition> ApplyRecursiveToParrent(this IEnumerable<ExpressionPosition> founds, ExpressionManipulation manipulation)
        {
            List<IStringExpression> applied = new List<IStringExpression>();
            foreach (var posotion in founds)
            {
                if (!applied.Contains(posotion.Expression))
                {
                    var result = manipulation.Apply(posotion);
                    applied.Add(posotion.Expression);
                    if (!result)
                        continue;
                    for (var parent = posotion.Expression.Parent; parent != null; parent = parent.Parent)
                    {
                        if (applied.Contains(parent))
                            break;
                        if (!manipulation.ApplyParent(parent))
                            break;
                        applied.Add(parent);
                    }
                }
            }
            return founds;
        }
    }


    /// <summary>
    /// Expression is the container, FoundExpression the leaf child at ExpressionIndex within it,
    /// and StringIndex the offset in that leaf's text at the time it was found.
    /// </summary>
    public class ExpressionPosition
    {
        public int ExpressionIndex { get; protected set; }
        public IStringExpression Expression { get; protected set; }
        public SimpleExpression FoundExpression { get; protected set; }

        public int StringIndex { get; set; }

        public ExpressionPosition(IStringExpression expression, SimpleExpression foundExpression, int expressionIndex, int stringIndex)
        {
            Expression = expression;
            FoundExpression = foundExpression;
            ExpressionIndex = expressionIndex;
            StringIndex = stringIndex;
        }
    }

    /// <summary>
    /// Returning true from either method lets ApplyRecursiveToParrent go on to the next ancestor.
    /// </summary>
    public abstract class ExpressionManipulation
    {
        public abstract bool Apply(ExpressionPosition position);
        public abstract bool ApplyParent(IStringExpression expression);
    }

    public class DynamicSelectManipulation : ExpressionManipulation
    {
        private List<ISpecification> entitySpecification;
        private CollectionDataFieldInfo map;
        private string pk;
        private string schemaName;
        private string tableName;
        private Dictionary<int, string> filter;
        private Dictionary<int, string> parentFilter = null;
        private System.Text.StringBuilder selectSb;
        private System.Text.StringBuilder parentQuerySelectSb;
        private System.Text.StringBuilder joinSb;

        /// <summary>
        /// Built once on first use; "].[" becomes "_", so "[Spec].[Color]" turns into
        /// "[Spec_Color]".
        /// </summary>
        protected Dictionary<int, string> ParentFilter
        {
            get
            {
                if (parentFilter == null)
                {
                    parentFilter = filter.ToDictionary(i => i.Key, i => i.Value.Replace("].[", "_"));
                }
                return parentFilter;
            }
        }
        /// <summary>
        /// Set when the placeholders were replaced in the inner query, so ApplyParent then skips
        /// the parent filter.
        /// </summary>
        private bool filterApplied = false;

        public DynamicSelectManipulation(string schemaName, string tableName, string pk, CollectionDataFieldInfo map, List<ISpecification> entitySpecification, Dictionary<int, string> filter)
        {
            this.schemaName = schemaName;
            this.tableName = tableName;
            this.pk = pk;
            this.map = map;
            this.entitySpecification = entitySpecification;
            this.filter = filter;
        }

        /// <summary>
        /// Doubles closing brackets, so "a]b" becomes "a]]b".
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Keeps the text before the leaf's first "FROM ", adds the spec columns, copies FROM up to
        /// the closing bracket of the alias after " AS ", and adds LEFT OUTER JOIN
        /// [schema].[table_Spec] AS [Spec] ON [alias].[pk]=[Spec].[pk], joinSb and the rest of the
        /// text. The alias goes in exactly as found.
        /// </summary>
        public override bool Apply(ExpressionPosition position)
        {
            SimpleExpression exp = position.FoundExpression;
            string value = exp.Expression;
            var fromIndex = value.IndexOf("FROM ");
            var asIndex = value.IndexOf(" AS ", position.StringIndex);

            var tableIndex = value.IndexOf('[', asIndex);
            var endTableIndex = value.IndexOf(']', tableIndex);
            var fromExpression = value.Substring(tableIndex + 1, endTableIndex - tableIndex - 1);

            System.Text.StringBuilder newSb = new System.Text.StringBuilder();
            newSb.Append(value.Substring(0, fromIndex));

            // The builders are filled on the first call and reused later; ApplyParent reads
            // parentQuerySelectSb, so it relies on Apply having run first.
            if (selectSb == null)
            {
                selectSb = new System.Text.StringBuilder();
                parentQuerySelectSb = new System.Text.StringBuilder();
                joinSb = new System.Text.StringBuilder();

                foreach (var spec in entitySpecification)
                {
                    selectSb.Append(", [Spec].[");
                    selectSb.Append(EscapeName(spec.FieldName));
                    selectSb.Append("] AS [SPEC_");
                    selectSb.Append(EscapeName(spec.FieldName));
                    selectSb.Append("]\r\n");

                    parentQuerySelectSb.Append(",[SPEC_");
                    parentQuerySelectSb.Append(EscapeName(spec.FieldName));
                    parentQuerySelectSb.Append("]\r\n");
                }
            }
            newSb.Append(selectSb.ToString());

            newSb.Append(value.Substring(fromIndex, endTableIndex - fromIndex + 1));
            newSb.Append("\r\n LEFT OUTER JOIN [");
            newSb.Append(EscapeName(schemaName));
            newSb.Append("].[");
            newSb.Append(EscapeName(tableName));
            newSb.Append("_Spec] AS [Spec] ON [");
            newSb.Append(fromExpression);
            newSb.Append("].[");
            newSb.Append(EscapeName(pk));
            newSb.Append("]=[Spec].[");
            newSb.Append(EscapeName(pk));
            newSb.Append("] \r\n");
            newSb.Append(joinSb.ToString());
            newSb.Append(value.Substring(endTableIndex + 1));


            exp.UpdateExpression(newSb.ToString());
            if (filter.Any())
                filterApplied = ApplyFilter(position.Expression, filter);
            return true;
        }

        public override bool ApplyParent(IStringExpression exp)
        {
            // Positions are collected before any edit and processed last to first, so an insertion
            // in a leaf does not shift the offsets of earlier matches in that leaf.
            foreach (var position in exp.AllPositionOf("FROM ").Reverse().ToArray())
            {
                SimpleExpression girft = position.FoundExpression;
                string value2 = girft.Expression;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(value2.Substring(0, position.StringIndex));
                sb.Append(parentQuerySelectSb.ToString());
                sb.Append(value2.Substring(position.StringIndex));
                girft.UpdateExpression(sb.ToString());
            }
            if (!filterApplied && filter.Any())
                filterApplied = ApplyFilter(exp, ParentFilter);
            return true;
        }

        /// <summary>
        /// Needs "WHERE " in a direct leaf child. For each key k, every "k = k" from there on
        /// (including nested children) is replaced by its value, so key 3 turns "3 = 3" into its
        /// filter text. Returns false if WHERE is missing, or as soon as a key is processed while
        /// no placeholder has yet been found.
        /// </summary>
        protected bool ApplyFilter(IStringExpression expression, Dictionary<int, string> filter)
        {
            var position = expression.PositionOf("WHERE ");
            if (position == null) return false;
            var result = false;
            foreach (var item in filter)
            {
                string keyString = string.Format("{0} = {1}", item.Key, item.Key);
                foreach (var p in expression.AllPositionOf(keyString, position, true))
                {
                    result = true;
                    p.FoundExpression.UpdateExpression(p.FoundExpression.Expression.Replace(keyString, item.Value));
                }
                if (!result) return false;
            }
            return result;
        }
    }

    /// <summary>
    /// replaceOrderBy is a format string that receives the extracted sort name as {0}; findOrderBy
    /// marks where the replaced span ends.
    /// </summary>
    public class SpecOrderManipulation : ExpressionManipulation
    {
        private string findOrderBy;
        private string replaceOrderBy;
        public SpecOrderManipulation(string replaceOrderBy, string findOrderBy)
        {
            this.replaceOrderBy = replaceOrderBy;
            this.findOrderBy = findOrderBy;
        }

        public override bool Apply(ExpressionPosition position)
        {
            var exp = position.Expression;

            var orderByPosition = exp.PositionOf("ORDER BY ");
            // When there is no ORDER BY, true lets the search go on to the parent.
            if (orderByPosition == null) return true;
            return ApplyOrderBy(orderByPosition);
        }

        public override bool ApplyParent(IStringExpression expression)
        {
            var orderByPosition = expression.PositionOf("ORDER BY ");
            if (orderByPosition == null) return true;
            return ApplyOrderBy(orderByPosition);
        }

        /// <summary>
        /// With findOrderBy "]" and replaceOrderBy "[SPEC_{0}]", "ORDER BY [Color] DESC" gives
        /// sortBy "Color" and becomes "ORDER BY [SPEC_Color] DESC"; the 9 is the length of "ORDER
        /// BY ". Returns false after a rewrite so that no ancestor is changed.
        /// </summary>
        protected bool ApplyOrderBy(ExpressionPosition orderByPosition)
        {
            var expressionValue = orderByPosition.FoundExpression.Expression;
            var objIndex = expressionValue.IndexOf(findOrderBy, orderByPosition.StringIndex);
            if (objIndex < 0) return true;

            var fromIndex = expressionValue.IndexOf("[", orderByPosition.StringIndex);
            var sortBy = expressionValue.Substring(fromIndex + 1, objIndex - fromIndex - 1);
            var txt = string.Format(replaceOrderBy, sortBy);
            var newStr = expressionValue.Substring(0, orderByPosition.StringIndex + 9) + txt + expressionValue.Substring(objIndex + findOrderBy.Length);
            orderByPosition.FoundExpression.UpdateExpression(newStr);
            return false;
        }
    }
}
