/*
 * Three-level catalogue in which a brand holds families and each family holds models, all as id
 * and name pairs. Unlike the nested types in GetBoilerBrandFamiliesModelsResponse, these lists
 * start null.
 */
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class BoilerBrand
    {
        public string BrandId { get; set; }

        public string BrandName { get; set; }

        public IList<BoilerFamily> BoilerFamilies { get; set; }
    }

    public class BoilerFamily
    {
        public string FamilyId { get; set; }

        public string FamilyName { get; set; }

        public IList<BoilerModel> BoilerModels { get; set; }
    }

    public class BoilerModel
    {
        public string ModelId { get; set; }

        public string ModelName { get; set; }
    }
}
