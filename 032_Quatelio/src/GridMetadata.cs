/*
 * Wraps one page of grid data for return to a caller: the row sequence, an optional total count
 * for paging, an aggregate dictionary, an optional footer dictionary and an error message. The
 * three constructors differ only in how many of these they fill. Values are set at construction
 * and exposed through get-only properties.
 */
using System.Collections;
using System.Collections.Generic;

namespace Elrarel.Web.Share
{
    public class GridMetadata
    {
        /// <summary>
        /// Stays null when the caller passes null for count, which is distinct from a count of 0.
        /// </summary>
        private readonly long? _total;
        private IEnumerable _rows;
        private Dictionary<string, object> _aggregate;
        private Dictionary<string, object> _footer;

        #region Constructors

        /// <summary>
        /// Leaves footer and ErrorMessage null.
        /// </summary>
        public GridMetadata(IEnumerable result, long? count, Dictionary<string, object> aggregate)
        {
            _total = count;
            _rows = result;
            _aggregate = aggregate;
        }
        /// <summary>
        /// Leaves footer null.
        /// </summary>
        public GridMetadata(IEnumerable result, long? count, Dictionary<string, object> aggregate, string errorMessage)
        {
            _total = count;
            _rows = result;
            _aggregate = aggregate;
            ErrorMessage = errorMessage;
        }
        public GridMetadata(IEnumerable result, long? count, Dictionary<string, object> aggregate, Dictionary<string, object> footer, string errorMessage)
        {
            _total = count;
            _rows = result;
            _aggregate = aggregate;
            _footer = footer;
            ErrorMessage = errorMessage;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The result, the main model enumerable will be stored in here
        /// </summary>
        public IEnumerable rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// The total rows count, you can use it to make paging
        /// </summary>
        public long? total
        {
            get { return _total; }
        }
        public Dictionary<string, object> aggregate
        {
            get { return _aggregate; }
        }

        public Dictionary<string, object> footer
        {
            get { return _footer; }
        }
        /// <summary>
        /// The protected setter means only these constructors or a derived class can set the
        /// message.
        /// </summary>
        public string ErrorMessage { get; protected set; }


        #endregion
    }
}
