namespace Honeywell.DataServices.Tc.Facade.Models.Account.Response
{
    /// <summary>
    /// What the security registration screen starts from; the facade hands it on empty.
    /// </summary>
    public class SecurityAccountRegisterViewModelResponse
    {
    }
}
