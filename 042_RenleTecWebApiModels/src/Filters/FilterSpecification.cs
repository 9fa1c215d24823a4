/*
 * Holds one filtered-query request: a collection of search rules and the paging settings, with
 * Rules null until assigned.
 */
using System.Collections.ObjectModel;

namespace RenleTec.WebApi.Models.Filters
{
    public class FilterSpecification
    {
        public Collection<SearchRule> Rules { get; set; }
        public bool RequestPaging { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
