/*
 * Runs after a Web API action and rewrites its response as a GridMetadata page. It unwraps a
 * ServiceResult, turns any non-string enumerable into an IQueryable, reads page, rows, sort and
 * order from the query string, and calls Page through reflection with the element type. Page
 * counts the rows, sorts through Sort when asked, and slices a page only when rows is a positive
 * number. Sort builds OrderBy/ThenBy calls on the query's own provider, so nothing runs until Page
 * calls ToList.
 */
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http.Filters;
using Elrarel.Share;
using Elrarel.Web.Share;

namespace PA.Framework
{
    /// <summary>
    /// Pages and sorts what a grid action returns (an IQueryable, a list, or a ServiceResult holding one) by the
    /// datagrid's query string (page, rows, sort, order; several sort fields comma separated) and answers with
    /// GridMetadata {total, rows}. Without "rows" every row is returned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class PaQueryableAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Page is generic, but the element type is known only at run time, so OnActionExecuted
        /// closes this method over query.ElementType.
        /// </summary>
        private static readonly MethodInfo PageMethod = typeof(PaQueryableAttribute).GetMethod(nameof(Page), BindingFlags.NonPublic | BindingFlags.Static);

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            // This is null when there is no response or its content is not an ObjectContent; the
            // null check below then leaves the response as it is.
            var value = (actionExecutedContext.Response?.Content as ObjectContent)?.Value;
            if (value is ServiceResult serviceResult)
            {
                if (!serviceResult.IsSuccessful)
                {
                    // A failed ServiceResult still answers 200, as an empty grid with total 0 that
                    // carries the message.
                    actionExecutedContext.Response = actionExecutedContext.Request.CreateResponse(HttpStatusCode.OK,
                        new GridMetadata(new object[0], 0, null, serviceResult.Message));
                    return;
                }
                value = serviceResult.ReturnValue;
            }
            // A string is an IEnumerable of char, so it is left alone, as is any result that is
            // not enumerable.
            if (value == null || value is string || !(value is IEnumerable enumerable))
                return;

            // A typed IEnumerable<T> keeps its element type. A non-generic one becomes
            // IQueryable<object>, which has no properties to sort by, so it is paged but never
            // sorted.
            var query = enumerable as IQueryable ?? (value.GetType().GetInterface("IEnumerable`1") != null ? enumerable.AsQueryable() : enumerable.Cast<object>().AsQueryable());
            // Keys are lower-cased, so Page and PAGE both count; when a key is repeated, its first
            // value wins.
            var parameters = actionExecutedContext.Request.GetQueryNameValuePairs()
                .GroupBy(p => p.Key.ToLowerInvariant()).ToDictionary(p => p.Key, p => p.First().Value);
            parameters.TryGetValue("page", out var page);
            parameters.TryGetValue("rows", out var rows);
            parameters.TryGetValue("sort", out var sort);
            parameters.TryGetValue("order", out var order);

            var grid = (GridMetadata)PageMethod.MakeGenericMethod(query.ElementType).Invoke(null, new object[] { query, page, rows, sort, order });
            actionExecutedContext.Response = actionExecutedContext.Request.CreateResponse(HttpStatusCode.OK, grid);
        }

        private static GridMetadata Page<T>(IQueryable<T> query, string page, string rows, string sort, string order)
        {
            // The total is taken before paging, so it counts every row even when the page asked
            // for is past the end.
            var total = query.LongCount();
            var sorted = string.IsNullOrWhiteSpace(sort) ? null : Sort(query, sort, order);
            if (int.TryParse(rows, out var pageSize) && pageSize > 0)
            {
                // A missing or non-numeric page parses to 0 and becomes 1. Example: page=3 with
                // rows=20 skips 40 rows and takes 20.
                int.TryParse(page, out var pageNumber);
                pageNumber = Math.Max(pageNumber, 1);
                // Skip needs an ordered query on the database: keep the action's own order, else order by the first property.
                var ordered = sorted ?? (query is EnumerableQuery || (query.Expression is MethodCallExpression call && call.Method.DeclaringType == typeof(Queryable) && (call.Method.Name.StartsWith("OrderBy") || call.Method.Name.StartsWith("ThenBy"))) ? query : Sort(query, null, null) ?? query);
                return new GridMetadata(ordered.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(), total, null);
            }
            // Without a positive rows value, such as rows=0 or rows=abc, the whole result is
            // returned, sorted if asked.
            return new GridMetadata((sorted ?? query).ToList(), total, null);
        }

        /// <summary>Orders by the named properties; with no names, by the first property (paging needs an order).</summary>
        private static IOrderedQueryable<T> Sort<T>(IQueryable<T> query, string sort, string order)
        {
            // Example: sort "name,,date" gives [name, date] but order "asc,,desc" gives [asc, "",
            // desc], because only sort drops empty entries. Directions then pair with fields by
            // position, so date gets "" and sorts ascending.
            var fields = (sort ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
            var directions = (order ?? "").Split(',').Select(p => p.Trim()).ToList();
            if (fields.Count == 0)
            {
                // A sort or order value that names no field yields null. Only the paging call,
                // which passes both as null, falls back to a default property.
                if (sort != null || order != null)
                    return null;
                // Only a value-type or string property is taken as the default key; a type with
                // none gets null and stays unordered.
                var first = typeof(T).GetProperties().FirstOrDefault(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string));
                if (first == null)
                    return null;
                fields.Add(first.Name);
            }

            IOrderedQueryable<T> result = null;
            for (var i = 0; i < fields.Count; i++)
            {
                // Names match case-insensitively. An unknown name is skipped, but its index still
                // consumes the matching direction.
                var property = typeof(T).GetProperty(fields[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    continue;
                var parameter = Expression.Parameter(typeof(T), "p");
                var selector = Expression.Lambda(Expression.Property(parameter, property), parameter);
                // Anything other than desc, including asc, a blank or a missing entry, sorts
                // ascending.
                var descending = i < directions.Count && directions[i].Equals("desc", StringComparison.OrdinalIgnoreCase);
                // The first field that is found starts with OrderBy and later ones chain ThenBy,
                // so if the first name is unknown, the second one starts the order.
                var method = (result == null ? (descending ? "OrderByDescending" : "OrderBy") : (descending ? "ThenByDescending" : "ThenBy"));
                var call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), property.PropertyType },
                    (result ?? query).Expression, Expression.Quote(selector));
                result = (IOrderedQueryable<T>)query.Provider.CreateQuery<T>(call);
            }
            return result;
        }
    }
}
