using System.Collections;
using System.Collections.Generic;
using Elrarel.Web.Share;

namespace Elrarel.Web.Share
{
    public class TreeMetadata
    {
        private readonly long? _total;
        private IEnumerable _rows;
        #region Constructors

        public TreeMetadata(IEnumerable<TreeItem> result, long? count)
        {
            _total = count;
            _rows = result;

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


        #endregion
    }
}
