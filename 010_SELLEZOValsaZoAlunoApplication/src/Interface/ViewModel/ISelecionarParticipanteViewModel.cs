/*
 * Contract for a view model that selects participants of a group, set up through a group code, a
 * group name, recipient codes and an application type.
 */
using System;
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface ISelecionarParticipanteViewModel : ISMCViewModel
    {
        /// <summary>
        /// An Action taking a string and a list of ints that the implementation can invoke; it may
        /// be null until a caller sets it.
        /// </summary>
        Action<string, List<int>> CallBack { get; set; }

        int CodigoGrupo { get; set; }

        string NomeGrupo { get; set; }

        List<int> CodigoParticipanteDestinatarios { get; set; }

        TipoAplicacao TipoAplicacao { get; set; }

    }
}
