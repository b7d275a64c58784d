/*
 * Represents one message in a list: subject, code, send date, body, sender name and code, and
 * recipient names. Besides the raw properties it exposes three display strings computed on read
 * from the backing fields: a shortened one-line subject, a day/month date and a joined recipient
 * list. The raw setters do not raise change for these derived strings, so they show the data as it
 * was when the binding read them.
 */
using SELLEZO.Framework;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class MensagemDataViewModel : SELLEZOSimpleViewModel
    {
        private string _Assunto;
        public string Assunto
        {
            get { return _Assunto; }
            set
            {
                _Assunto = value;
                RaisedPropertyChanged(() => Assunto);
            }
        }
        /// <summary>
        /// Returns empty for a null or empty subject. Newlines become spaces, then anything over 43
        /// characters is cut to its first 40 plus "...": a 50-character subject becomes 43
        /// characters, while one of exactly 43 is kept whole, so the result never exceeds 43.
        /// </summary>
        public string AssuntoFormatado
        {
            get
            {
                string assuntoStringFormata = string.Empty;
                if (string.IsNullOrEmpty(_Assunto))
                {
                    return assuntoStringFormata;
                }
                else
                {
                    // Only \n is replaced; a \r from a Windows line break stays in the text.
                    var assuntoReplace = Regex.Replace(_Assunto, @"\n", " ");
                    if (assuntoReplace.Length > 43)
                    {
                        assuntoStringFormata = assuntoReplace.Substring(0, 40) + "...";
                    }
                    else
                    {
                        assuntoStringFormata = assuntoReplace;
                    }
                    return assuntoStringFormata;
                }
            }
        }

        private int _CodigoMensagem;
        public int CodigoMensagem
        {
            get { return _CodigoMensagem; }
            set
            {
                // Unlike the other setters, this one raises no property change.
                _CodigoMensagem = value;
            }
        }

        private DateTime? _DataEnvio;
        public DateTime? DataEnvio
        {
            get { return _DataEnvio; }
            set
            {
                _DataEnvio = value;
                RaisedPropertyChanged(() => DataEnvio);
            }
        }

        public string DataFormatada
        {
            get
            {
                // Empty when there is no send date; otherwise day and month only, so 5 March gives
                // "05/03" in cultures whose date separator is a slash.
                if (_DataEnvio.HasValue == false)
                { return string.Empty; }
                else
                { return _DataEnvio.Value.ToString("dd/MM"); }
            }
        }

        private string _Mensagem;
        public string Mensagem
        {
            get { return _Mensagem; }
            set
            {
                _Mensagem = value;
                RaisedPropertyChanged(() => Mensagem);
            }
        }

        private string _NomeRemetente;
        public string NomeRemetente
        {
            get { return _NomeRemetente; }
            set
            {
                _NomeRemetente = value;
                RaisedPropertyChanged(() => NomeRemetente);
            }
        }

        private List<string> _NomesDestinatarios;
        public List<string> NomesDestinatarios
        {
            get { return _NomesDestinatarios; }
            set
            {
                _NomesDestinatarios = value;
                RaisedPropertyChanged(() => NomesDestinatarios);
            }
        }

        public string StringDestinatarios
        {
            get
            {
                // A null list gives empty text; any non-null list, including an empty one, is
                // formatted by the helper.
                if (_NomesDestinatarios == null)
                {
                    return string.Empty;
                }
                else
                {
                    return StringFormatHelper.FormatarListaDestinatarios(_NomesDestinatarios);
                }
            }
        }

        private int _codigoPessoaRemetente;
        public int CodigoPessoaRemetente
        {
            get { return _codigoPessoaRemetente; }
            set
            {
                _codigoPessoaRemetente = value;
                RaisedPropertyChanged(() => CodigoPessoaRemetente);
            }
        }
    }
}
