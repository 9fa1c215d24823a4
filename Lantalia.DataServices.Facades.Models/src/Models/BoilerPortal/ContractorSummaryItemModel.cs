namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    /// <summary>
    /// A contractor in the installer portal list; no caller reads its fields.
    /// </summary>
    public class ContractorSummaryItemModel
    {
    }
}
