/*
 * Response holding the full brand, family and model tree as nested types. Each constructor creates
 * an empty list for its children, so a fresh response, brand or family can be appended to at once
 * without null checks.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerBrandFamiliesModelsResponse : AuthorisationTokenBase
    {
        public IList<BoilerBrand> BoilerBrands { get; set; }

        public GetBoilerBrandFamiliesModelsResponse()
        {
            BoilerBrands = new List<BoilerBrand>();
        }

        /// <summary>
        /// These nested classes share their names with the types in BoilerBrand.cs but are distinct
        /// types. Outside this class they must be reached through the
        /// GetBoilerBrandFamiliesModelsResponse.BoilerBrand path, and moving data between the two
        /// shapes needs explicit copying.
        /// </summary>
        public class BoilerBrand
        {
            public string BrandId { get; set; }

            public string BrandName { get; set; }

            public IList<BoilerFamily> BoilerFamilies { get; set; }

            public BoilerBrand()
            {
                BoilerFamilies = new List<BoilerFamily>();
            }

            public class BoilerFamily
            {
                public string FamilyId { get; set; }

                public string FamilyName { get; set; }

                public IList<BoilerModel> BoilerModels { get; set; }

                public BoilerFamily()
                {
                    BoilerModels = new List<BoilerModel>();
                }

                public class BoilerModel
                {
                    public string ModelId { get; set; }

                    public string ModelName { get; set; }
                }
            }
        }
    }
}
