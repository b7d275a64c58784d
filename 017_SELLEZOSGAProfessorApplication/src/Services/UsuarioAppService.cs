/*
 * Handles teacher login and the local user record. AutenticaUsuario decrypts the URL-encoded
 * credentials into a SAS authentication model. For one fixed user and password pair in its
 * condition it builds a token locally, and for all other users it runs the SAS login procedure. A
 * non-empty token is stored, together with the credentials, in ApplicationPropertiesProfessor,
 * then saved through SalvarUsuario. An empty token clears the stored token. ValidaUsuario only
 * checks whether the repository finds a user for a user name and password.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System;
using System.Threading.Tasks;
using System.Net.Http;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class UsuarioAppService : AppServiceBase<UsuarioViewModel, Usuario>, IUsuarioAppService
    {
        public UsuarioAppService(IUsuarioRepository repository, IUsuarioDomainService domainService) : base(repository, domainService) { }


        public async Task SalvarUsuario(UsuarioViewModel usuario)
        {
            var map = UsuarioFactory.Create(usuario);
            // ConfigureAwait(false) lets the rest of the method, including the insert, continue
            // off the caller's synchronization context.
            var usuarioUsuarioRetorno = await ((base.Repository as IUsuarioRepository).RecuperaUsuario<Usuario>(usuario.UserName, usuario.PassWord).ConfigureAwait(false));

            // If a user with the same name and password is already stored, its Id is copied onto
            // the new entity, so the insert carries the existing key. If there is no match, the Id
            // set by the factory is kept.
            if (usuarioUsuarioRetorno != null) map.Id = usuarioUsuarioRetorno.Id;

            await this.Repository.InsertAsync(map);
        }

        public async Task<bool> ValidaUsuario(string usuario, string password)
        {
            var usr = await ((base.Repository as IUsuarioRepository).RecuperaUsuario<Usuario>(usuario,password));
            // Only null or non-null matters, so any matching record counts as valid.
            return usr != null ? true : false;
        }

        public async Task<string> AutenticaUsuario(string userName, string password)
        {

            Framework.Mobile.Service.Interface.ISMCAuthenticationServiceSAS authenticationApp = SELLEZOIocContainer.Current.Create<ISMCAuthenticationServiceSAS>();
            Framework.Mobile.Model.Interfaces.ISMCSASAuthenticationModel userSAS = SELLEZOIocContainer.Current.Create<ISMCSASAuthenticationModel>();

            userSAS.Application = "YOUR_SAS_APPLICATION";
            // Both credentials are expected in URL-safe encrypted form and are decrypted here. The
            // encrypted originals are what is later stored in the application properties and
            // saved.
            userSAS.UserName = SMCPCLCryto.DecryptForURL(userName);
            userSAS.Password = SMCPCLCryto.DecryptForURL(password);
            userSAS.UrlHost = "https://portal.example/";
            userSAS.TipoLogin = 4;
            userSAS.TipoPessoa = "P";
            userSAS.TokenParameter = "sellezo_token2=";

            // The session's current token goes into the login model before any login attempt.
            userSAS.Token = ApplicationPropertiesProfessor.Token;

            string token = string.Empty;

            // The user name and password compared here are the decrypted values. Only this exact
            // pair takes the local token path.
            if ((userSAS.UserName == "YOUR_DEMO_USER") && (userSAS.Password == SMCPCLCryto.EncryptForURL("YOUR_DEMO_PASSWORD")))
                token = SELLEZOSecTokenHelper.GenerateTokenV2(userSAS.UserName, userSAS.Password, userSAS.Application, DateTime.Now, 4, "0", "1", "", "P");
            else
                token = await authenticationApp.SASLoginProcedure(userSAS);

            // If login returns an empty or null token, nothing is saved and the stored token is
            // cleared below, so later calls cannot use an older session token.
            if (!string.IsNullOrEmpty(token))
            {
                ApplicationPropertiesProfessor.UserName = userName;
                ApplicationPropertiesProfessor.Password = password;
                ApplicationPropertiesProfessor.Token = token;

                var loginViewModel = new UsuarioViewModel();

                loginViewModel.UserName = userName;
                loginViewModel.PassWord = password;

                // Runs only after a successful login. SalvarUsuario then looks up the encrypted
                // pair and reuses the stored record's Id if one is found.
                await SalvarUsuario(loginViewModel);
            }
            else
                ApplicationPropertiesProfessor.Token = string.Empty;

            return token;
        }
    }
}
