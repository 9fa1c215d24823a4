/*
 * One filter condition: a field name, an operator and an untyped value to compare against.
 */
namespace RenleTec.WebApi.Models.Filters
{
    public class SearchRule
    {
        public string FieldName { get; set; }
        public SearchOperator Operator { get; set; }
        public object SearchValue { get; set; }
    }
}
