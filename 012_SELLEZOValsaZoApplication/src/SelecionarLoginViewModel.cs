/*
 * Backs SelecionarLoginPage with two commands that open the professor or student login modally. It
 * also holds an origin list and the selected origin, both of which notify bindings when they are
 * set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Commands;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Application.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using SELLEZO.ValsaZo.Institucional.Services.IoC;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Application
{
    public class SelecionarLoginViewModel : SELLEZOBaseServiceViewModel, ISelecionarLoginViewModel
    {
        /// <summary>
        /// Commando do botão de login do aluno
        /// </summary>
        private ICommand _loginAlunoCommand;

        /// <summary>
        /// Commando do botão de login do professor
        /// </summary>
        private ICommand _loginProfessorCommand;

        /// <summary>
        /// Guarda a origem do aplicativo escolhida
        /// </summary>
        private string _origemSelecionada;

        /// <summary>
        /// Every assignment raises PropertyChanged, even when the new value equals the old one,
        /// because the setter does not compare them.
        /// </summary>
        public string OrigemSelecionada
        {
            get
            {
                return _origemSelecionada;
            }
            set
            {
                _origemSelecionada = value;
                RaisedPropertyChanged(() => OrigemSelecionada);
            }
        }

        /// <summary>
        /// Lista de origens do aplicativo
        /// </summary>
        private ObservableCollection<string> _listaDeOrigem;

        public ObservableCollection<string> ListaDeOrigem
        {
            get
            {
                return _listaDeOrigem;
            }
            set
            {
                _listaDeOrigem = value;
                RaisedPropertyChanged(() => ListaDeOrigem);
            }
        }

        /// <summary>
        /// The navigation service goes to the base class and is what LoginProfessorCommand uses
        /// through Navigation.
        /// </summary>
        public SelecionarLoginViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        public ICommand LoginProfessorCommand
        {
            get
            {
                // The ?? builds the command on the first read and returns the same instance
                // afterwards. The null initializer is cast to Action<ISMCLoginViewModel> so the
                // generic PushModalAsync overload that takes one can be chosen.
                return _loginProfessorCommand = _loginProfessorCommand ??
                    new SELLEZORelayCommand(async () => await Navigation.PushModalAsync<ILoginPage, ISMCLoginViewModel>((Action<ISMCLoginViewModel>)null));
            }
        }

        public ICommand LoginAlunoCommand
        {
            get
            {
                // Unlike the professor command, this one goes around the navigation service and
                // pushes directly onto the current MainPage's navigation stack. It wraps
                // LoginAlunoPage in a NavigationPage with white bar text.
                return _loginAlunoCommand = _loginAlunoCommand ??
                    new Command(async () => await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White }));
            }
        }
    }
}
