/*
 * Supplies the rating list page with AvaliacaoAula entries for the lesson in AulaFrequencia. Each
 * appearance rebuilds AulaRatingList from scratch with two entries. They carry a fixed year,
 * comment text and rating, the current time as lesson and rating date, and the hour, place and
 * description copied from AulaFrequencia. When AulaFrequencia is null nothing is built, and the
 * previous list stays.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia.Rating
{
    public class RatingListViewModel : SELLEZOBaseServiceViewModel, IRatingListViewModel
    {
        private ObservableCollection<AvaliacaoAula> _aulaRatingList;
        private TurmaFrequenciaViewModel _turmaSelecionada;
        private AulaFrequenciaViewModel _aulaFrequencia;
        public RatingListViewModel(ISMCNavigationService navigationService)
            : base(navigationService)
        { }

        #region Propriedades       

        /// <summary>
        /// Plain property with no change notification, so it must be set before the page binds to
        /// it.
        /// </summary>
        public String TurmaNomeDisciplina { get; set; }

        public AulaFrequenciaViewModel AulaFrequencia
        {
            get { return _aulaFrequencia; }
            set
            {
                _aulaFrequencia = value;
                RaisedPropertyChanged(() => AulaFrequencia);
            }
        }

        public TurmaFrequenciaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        public ObservableCollection<AvaliacaoAula> AulaRatingList
        {
            get { return _aulaRatingList; }
            set
            {
                _aulaRatingList = value;
                RaisedPropertyChanged(() => AulaRatingList);
            }
        }
        #endregion

        #region Eventos

        public override void OnAppearing()
        {
            base.OnAppearing();
            CarregarRatingList();
        }

        #endregion

        #region Métodos

        private void CarregarRatingList()
        {
            // Returning early keeps the previous AulaRatingList, which is null on the first
            // appearance.
            if (AulaFrequencia == null) { return; }

            var list = new List<AvaliacaoAula> {
                new AvaliacaoAula
                 {
                     Ano = 2018,
                     DataAula = DateTime.Now,
                     Observacao = "Professor que tem boa didática faz a diferença em sala de aula",
                     Rating = 2,
                     HoraAula = AulaFrequencia.HoraAula,
                     LocalAula = AulaFrequencia.LocalAula,
                     DescricaoAula = AulaFrequencia.DescricaoAula,
                     DataAvaliacao = DateTime.Now
                 },
                 new AvaliacaoAula
                 {
                     Ano = 2018,
                     DataAula = DateTime.Now,
                     Observacao = "Professor que tem boa didática faz a diferença em sala de aula",
                     Rating = 2,
                     HoraAula = AulaFrequencia.HoraAula,
                     LocalAula = AulaFrequencia.LocalAula,
                     DescricaoAula = AulaFrequencia.DescricaoAula,
                     DataAvaliacao = DateTime.Now
                 }
            };

            // SetRating(2) matches Rating = 2 on each entry; setting Rating alone would leave all
            // stars showing the outline image.
            foreach (var item in list)
            {
                item.SetRating(2);
            }

            // A new collection replaces the old one, raising one change notification for the whole
            // list.
            AulaRatingList = new ObservableCollection<AvaliacaoAula>(list);
        }

        #endregion
    }
}
