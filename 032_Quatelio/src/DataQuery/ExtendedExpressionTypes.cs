/*
 * Runs per-item extensions over query results: each extension computes a value from an item and
 * either writes it into one of the item's properties, or into that property's backing field when
 * it has no setter, or hands back a whole replacement item. SetExtendedExpression computes the
 * value from the item alone. CumulativeSumExtension also feeds in a running total that it keeps
 * between calls. ForeachExtendedExpression pushes every element of a list member through its own
 * nested extensions and stores a new list only if some element was replaced. ExtendedQueryable and
 * EmptyQueryable hold the queryable that supplies the items along with a list of extensions, and
 * EmptyQueryable also carries an error message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Quatelio.Core
{
    /// <summary>
    /// Which target the constructor stores decides Extend's branch: propertyInfo for a writable
    /// property, backingfield for a read-only one, or neither when the body is the lambda parameter
    /// itself, so the computed value replaces the item.
    /// </summary>
    public class SetExtendedExpression<T, TR> : IExtendedExpression<T>, IExtendedExpressionToReader
    {
        private PropertyInfo propertyInfo;
        private FieldInfo backingfield;
        public string PropertyName { get; protected set; }
        private Func<T, TR> func;
        public SetExtendedExpression(Expression<Func<T, TR>> left, Expression<Func<T, TR>> right)
        {
            try
            {
                // The value selector is compiled before the target is inspected, so a compile
                // failure is wrapped in the same exception as a bad target.
                this.func = right.Compile();

                if (left.Body is MemberExpression)
                {
                    var le = (MemberExpression)left.Body;
                    if (le.Member is PropertyInfo)
                    {
                        var property = (PropertyInfo)le.Member;
                        // Only a property whose DeclaringType is exactly T is accepted; one
                        // declared on a base type falls through to the final throw.
                        if (property.DeclaringType == typeof(T))
                        {
                            PropertyName = property.Name;
                            if (property.CanWrite)
                            {
                                this.propertyInfo = property;
                                return;
                            }
                            else
                            {
                                // Each format receives the property name as its {0} argument, and
                                // the first non-public instance field whose name matches any of
                                // the results is taken; with no match, backingfield stays null.
                                var backingFieldNames = QueryableExtention.BackingFieldFormats.Select(x => string.Format(x, property.Name)).ToList();
                                backingfield = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => backingFieldNames.Contains(f.Name));
                                return;
                            }
                        }
                    }
                }
                else if (left.Body is ParameterExpression)
                {
                    // For a body such as x => x no target is stored, which sends Extend into the
                    // replace-the-item branch.
                    return;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Inavalid Set Expression!", ex);
            }

            // Reached for any other body, such as a method call, a field, or a property of another
            // type.
            throw new Exception("Inavalid Set Expression!");
        }

        /// <summary>
        /// Returns false when the item was changed in place and newInstance is left default;
        /// returns true with the result cast to T as newInstance when the whole item is replaced.
        /// </summary>
        public bool Extend(T value, out T newInstance)
        {
            newInstance = default(T);
            var result = func.Invoke(value);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(value, result);
                return false;
            }
            else if (backingfield != null)
            {
                backingfield.SetValue(value, result);
                return false;
            }
            else
            {
                newInstance = (T)(object)result;
                return true;
            }
        }

        /// <summary>
        /// Non-generic bridge used by ForeachExtendedExpression; the finally block still assigns
        /// newInstance (as default) when the cast of value throws.
        /// </summary>
        public bool Extend(object value, out object newInstance)
        {
            T newTInstance = default(T);
            try
            {
                return Extend((T)value, out newTInstance);
            }
            finally
            {
                newInstance = newTInstance;
            }
        }

        public Type GetTypeToExtended()
        {
            return typeof(T);
        }

        /// <summary>
        /// Returns null, so no reader-based materializer comes from this extension.
        /// </summary>
        public Func<IDataReader, object> GetExpression(Dictionary<string, int> fieldOrderDic, int fieldOrder = -1)
        {
            return null;
        }
    }

    /// <summary>
    /// Resolves its target exactly as SetExtendedExpression does, but the combining function
    /// receives the item together with the running total.
    /// </summary>
    public class CumulativeSumExtension<T, TR> : IExtendedExpression<T>, IExtendedExpressionToReader
    {
        private PropertyInfo propertyInfo;
        private FieldInfo backingfield;
        private Func<T, TR, TR> right;
        public string PropertyName { get; protected set; }
        /// <summary>
        /// The running total lives on the instance and starts at default(TR), so results depend on
        /// call order; with right = (x, s) =&gt; s + x.Amount and amounts 2, 3, 5, the stored
        /// values are 2, 5 and 10.
        /// </summary>
        private TR sum = default(TR);
        public CumulativeSumExtension(Expression<Func<T, TR>> left, Func<T, TR, TR> right)
        {
            try
            {
                this.right = right;

                if (left.Body is MemberExpression)
                {
                    var le = (MemberExpression)left.Body;
                    if (le.Member is PropertyInfo)
                    {
                        var property = (PropertyInfo)le.Member;
                        if (property.DeclaringType == typeof(T))
                        {
                            PropertyName = property.Name;
                            if (property.CanWrite)
                            {
                                this.propertyInfo = property;
                                return;
                            }
                            else
                            {
                                var backingFieldNames = QueryableExtention.BackingFieldFormats.Select(x => string.Format(x, property.Name)).ToList();
                                backingfield = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => backingFieldNames.Contains(f.Name));
                                return;
                            }
                        }
                    }
                }
                else if (left.Body is ParameterExpression)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Inavalid Set Expression!", ex);
            }

            throw new Exception("Inavalid Set Expression!");
        }

        public bool Extend(T value, out T newInstance)
        {
            newInstance = default(T);
            // The total is updated before it is written, so each item receives the sum including
            // itself.
            sum = right.Invoke(value, sum);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(value, sum);
                return false;
            }
            else if (backingfield != null)
            {
                backingfield.SetValue(value, sum);
                return false;
            }
            else
            {
                newInstance = (T)(object)sum;
                return true;
            }
        }

        public bool Extend(object value, out object newInstance)
        {
            T newTInstance = default(T);
            try
            {
                return Extend((T)value, out newTInstance);
            }
            finally
            {
                newInstance = newTInstance;
            }
        }

        public Type GetTypeToExtended()
        {
            return typeof(T);
        }

        public Func<IDataReader, object> GetExpression(Dictionary<string, int> fieldOrderDic, int fieldOrder = -1)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Applies nested extensions of the element type to every element of a list member of T, acting
    /// itself as a container for those extensions through Add.
    /// </summary>
    public class ForeachExtendedExpression<T, TR> : IExtendedExpression<T>, IExtendedQueryable<TR>, IExtendedExpressionToReader
    {
        private Func<T, IEnumerable<TR>> listSelector;
        private PropertyInfo listProperty;
        private FieldInfo listBackingField;

        private List<IExtendedExpression<TR>> expression = new List<IExtendedExpression<TR>>();

        public ForeachExtendedExpression(Expression<Func<T, IEnumerable<TR>>> listSelector)
        {
            this.listSelector = listSelector.Compile();
            if (listSelector.Body is MemberExpression)
            {
                // The member is cast to PropertyInfo, so the selector body must name a property.
                this.listProperty = (PropertyInfo)((MemberExpression)listSelector.Body).Member;
                PropertyName = listProperty.Name;
                // For a declaring type whose full name starts with "<>f_", writes go to a matching
                // backing field on T and listProperty is cleared so only that field is set.
                if (listProperty.DeclaringType.FullName.StartsWith("<>f_"))
                {
                    var backingFieldNames = QueryableExtention.BackingFieldFormats.Select(x => string.Format(x, listProperty.Name)).ToList();
                    listBackingField = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => backingFieldNames.Contains(f.Name));
                    listProperty = null;
                }
            }
        }

        /// <summary>
        /// Each element passes through the nested extensions in the order they were added, each one
        /// receiving the previous one's replacement; elements changed in place need no write-back,
        /// so the new list is assigned only when some extension returned true. This method itself
        /// always returns false. For example, three elements and one nested x =&gt; x replacement
        /// produce a new three-element list assigned to the member.
        /// </summary>
        public bool Extend(T value, out T newInstance)
        {
            var list = listSelector(value);
            var newExtendedList = new List<TR>();

            bool isExtended = false;
            foreach (var i in list)
            {
                object item = i;
                object newInstance2;
                foreach (var en in ExtendedExpressions)
                {
                    if (en.Extend(item, out newInstance2))
                    {
                        isExtended = true;
                        item = newInstance2;
                    }
                }
                // The element, or its last replacement, is cast back to TR; a replacement of
                // another type would fail here.
                newExtendedList.Add((TR)item);
            }

            if (isExtended)
            {
                if (listProperty != null)
                    listProperty.SetValue(value, newExtendedList);
                if (listBackingField != null)
                    listBackingField.SetValue(value, newExtendedList);
            }
            newInstance = default(T);
            return false;
        }

        public bool Extend(object value, out object newInstance)
        {
            T newTInstance = default(T);
            try
            {
                return Extend((T)value, out newTInstance);
            }
            finally
            {
                newInstance = newTInstance;
            }
        }

        public IEnumerator<TR> GetEnumerator()
        {
            throw new NotImplementedException();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotImplementedException();
        }

        public Type ElementType
        {
            get { throw new NotImplementedException(); }
        }

        public Expression Expression
        {
            get { throw new NotImplementedException(); }
        }

        public IQueryProvider Provider
        {
            get { throw new NotImplementedException(); }
        }

        public string ErrorMessage
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<IExtendedExpression> ExtendedExpressions
        {
            get { return expression; }
        }

        /// <summary>
        /// The order of Add calls is the order in which Extend applies the extensions.
        /// </summary>
        public void Add(IExtendedExpression<TR> extendedExpression)
        {
            this.expression.Add(extendedExpression);
        }

        public Type GetItemType()
        {
            return typeof(TR);
        }

        public string PropertyName { get; protected set; }

        public Type GetTypeToExtended()
        {
            return typeof(T);
        }

        public Func<IDataReader, object> GetExpression(Dictionary<string, int> fieldOrderDic, int fieldOrder = -1)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Forwards enumeration, ElementType, Expression and Provider to the wrapped queryable; the
    /// extensions it holds are exposed through ExtendedExpressions, and this class does not run
    /// them itself.
    /// </summary>
    public class ExtendedQueryable<T> : IExtendedQueryable<T>
    {
        IQueryable<T> queryable;
        internal ExtendedQueryable(IQueryable<T> queryable)
        {
            this.queryable = queryable;
        }


        public IEnumerator<T> GetEnumerator()
        {
            return queryable.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return queryable.GetEnumerator();
        }

        public Type ElementType
        {
            get { return queryable.ElementType; }
        }

        public Expression Expression
        {
            get { return queryable.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return queryable.Provider; }
        }

        List<IExtendedExpression<T>> expression = new List<IExtendedExpression<T>>();
        public void Add(IExtendedExpression<T> extendedExpression)
        {
            expression.Add(extendedExpression);
        }

        public IEnumerable<IExtendedExpression> ExtendedExpressions
        {
            get { return expression; }
        }

        /// <summary>
        /// A null ErrorMessage distinguishes this from EmptyQueryable.
        /// </summary>
        public string ErrorMessage
        {
            get { return null; }
        }

        public Type GetItemType()
        {
            return typeof(T);
        }
    }

    /// <summary>
    /// Stands in for a result set with no items: it enumerates an empty in-memory list and reports
    /// its error through ErrorMessage.
    /// </summary>
    public class EmptyQueryable<T> : IExtendedQueryable<T>
    {
        IQueryable<T> emptyQueryable;
        public EmptyQueryable(string error)
        {
            emptyQueryable = new List<T>().AsQueryable();
            ErrorMessage = error;
        }


        public IEnumerator<T> GetEnumerator()
        {
            return emptyQueryable.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return emptyQueryable.GetEnumerator();
        }

        public Type ElementType
        {
            get { return emptyQueryable.ElementType; }
        }

        public Expression Expression
        {
            get { return emptyQueryable.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return emptyQueryable.Provider; }
        }

        public string ErrorMessage
        {
            get;
            protected set;
        }

        /// <summary>
        /// Returns the shared empty list, not the extensions passed to Add.
        /// </summary>
        public IEnumerable<IExtendedExpression> ExtendedExpressions
        {
            get { return emptyExtendedExpressions.AsEnumerable(); }
        }

        /// <summary>
        /// Being static in a generic class, this list is shared by all instances with the same T.
        /// </summary>
        static List<IExtendedExpression> emptyExtendedExpressions = new List<IExtendedExpression>();
        List<IExtendedExpression<T>> expression = new List<IExtendedExpression<T>>();
        public void Add(IExtendedExpression<T> extendedExpression)
        {
            expression.Add(extendedExpression);
        }

        public Type GetItemType()
        {
            return typeof(T);
        }
    }
}
