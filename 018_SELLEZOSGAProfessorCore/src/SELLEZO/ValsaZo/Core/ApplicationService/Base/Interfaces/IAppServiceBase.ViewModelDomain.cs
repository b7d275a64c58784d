namespace SELLEZO.ValsaZo.Core.ApplicationService.Base.Interfaces
{
    /// <summary>
    /// Contrato das app services que juntam um view model a um tipo de domínio (AppServiceBase).
    /// </summary>
    public interface IAppServiceBase<TViewModel, TDomain>
        where TViewModel : class
        where TDomain : class
    {
    }
}
