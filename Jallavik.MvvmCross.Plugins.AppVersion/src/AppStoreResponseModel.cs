/*
 * Plain data holder with a result count and a list of Result entries, each settable on its own.
 */
using System.Collections.Generic;

namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    public class AppStoreResponseModel
    {
        #region Properties

        public int resultCount { get; set; }
        public List<Result> results { get; set; }

        #endregion Properties
    }
}
