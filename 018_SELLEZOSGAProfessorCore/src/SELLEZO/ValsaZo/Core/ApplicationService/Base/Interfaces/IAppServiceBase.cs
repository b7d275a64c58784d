namespace SELLEZO.ValsaZo.Core.ApplicationService.Base.Interfaces
{
    /// <summary>
    /// Contrato das app services servidas por uma API remota (AppApiServiceBase).
    /// </summary>
    public interface IAppServiceBase<TServiceModel>
        where TServiceModel : class
    {
    }
}
