/*
 * A stricto sensu class record that is also a SELLEZOSimpleViewModel and an ISMCGroupKey<string>,
 * so lists can bind and group it directly. Besides course, shift, place, cycle and division data,
 * it has read-only properties computed on each read from its strings.
 * DescricaoCursoLocalidadeTurno drives a visibility flag and a row height. DescricaoVinculo drives
 * a sort key and a semester label.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class TurmaStrictoSensuDTO : SELLEZOSimpleViewModel, ISMCGroupKey<string>
    {
        private string _key;
        /// <summary>
        /// The group key required by ISMCGroupKey&lt;string&gt;; a plain stored value with no extra
        /// logic.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string DescricaoVinculo { get; set; }
        public string SeqPessoaAtuacao { get; set; }
        public string SeqVinculo { get; set; }
        public string DescricaoCursoLocalidadeTurno { get; set; }

        /// <summary>
        /// True only when DescricaoCursoLocalidadeTurno has text; HeigthToRequest uses the same
        /// test.
        /// </summary>
        public bool IsVisibleDescricaoCurso 
        {
            get 
            {
                if (!String.IsNullOrEmpty(DescricaoCursoLocalidadeTurno))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } 
        }


        public string DescricaoCurso { get; set; }
        public long SeqCurso { get; set; }
        public string DescricaoTurno { get; set; }
        public long SeqTurno { get; set; }
        public string DescricaoLocalidade { get; set; }
        public long SeqLocalidade { get; set; }
        public string SituacaoJustificativa { get; set; }
        public long SeqCicloLetivoInicio { get; set; }
        public string DescricaoCicloLetivoFim { get; set; }
        public string DescricaoCicloLetivoInicio { get; set; }
        public string DivisaoTurmaRelatorioDescricao { get; set; }
        public string DescricaoConfiguracaoComponente { get; set; }
        public short Numero { get; set; }
        public int Codigo { get; set; }
        public long SeqNivelEnsino { get; set; }
        public long Seq { get; set; }
        public long SeqCicloLetivoFim { get; set; }
        public bool DiarioFechado { get; set; }
        public long SeqAluno { get; set; }
        public bool IsAtividadeAcademica { get; set; }
        /// <summary>
        /// 40 when DescricaoCursoLocalidadeTurno has text and 0 otherwise, matching
        /// IsVisibleDescricaoCurso.
        /// </summary>
        public double HeigthToRequest
        {
            get
            {
                return String.IsNullOrEmpty(DescricaoCursoLocalidadeTurno) ? 0 : 40;
            }
        }


        public List<TurmaDivisaoStrictoSensuDTO> TurmaDivisoes { get; set; }
        /// <summary>
        /// Swaps the parts around the first slash: "1/2024" gives "2024" + "1" = "20241".
        /// DescricaoVinculo must be non-null and contain a slash, or the getter throws; any parts
        /// after a second slash are dropped.
        /// </summary>
        public string SequencialParaOrdenacao 
        { 
            get {
                string[] vinculo = DescricaoVinculo.Split('/');
                return vinculo[1] + vinculo[0];
            } 
        }

        /// <summary>
        /// Prefixes the raw DescricaoVinculo, giving for example "Semestre - 1/2024".
        /// </summary>
        public string DescricaoSemestre 
        {
            get
            {
                return "Semestre - " + DescricaoVinculo;
            } 
        }

    }
}
