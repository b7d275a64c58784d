/*
 * Holds one lesson rating and shows it as five star images. The constructor sets all stars to the
 * outline image. Each of the five star commands calls SetRating with its position, which marks the
 * first N stars as selected and the rest as outline. Each star setter raises its own change
 * notification, so bindings update one image at a time.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia.Rating
{
    public class AvaliacaoAula : SELLEZOSimpleViewModel
    {
        public AvaliacaoAula()
        {
            Start1 = ImageSource.FromFile("star_outline.png");
            Start2 = ImageSource.FromFile("star_outline.png");
            Start3 = ImageSource.FromFile("star_outline.png");
            Start4 = ImageSource.FromFile("star_outline.png");
            Start5 = ImageSource.FromFile("star_outline.png");
        }

        public short Ano { get; set; }
        public short SemestreTurma { get; set; }
        public String NomeDisciplina { get; set; }
        public DateTime DataAula { get; set; }
        public DateTime DataAvaliacao { get; set; }
        public string DescricaoAula { get; set; }
        public string HoraAula { get; set; }
        public string LocalAula { get; set; }
        /// <summary>
        /// A plain auto-property with no change notification; SetRating changes only the star
        /// images, not this value.
        /// </summary>
        public int Rating { get; set; }
        public string Observacao { get; set; }
        public String NomeCurso { get; set; }
        public String NomeUnidade { get; set; }
        /// <summary>
        /// Computed with no change notification. A null part concatenates as empty, so
        /// NomeDisciplina "X" with NomeCurso null gives "X - ".
        /// </summary>
        public string DescricaoCursoTurma
        {
            get { return NomeDisciplina + " - " + NomeCurso; }
        }

        ImageSource _start1;
        public ImageSource Start1
        {
            get { return _start1; }
            set
            {
                _start1 = value;
                RaisedPropertyChanged("Start1");
            }
        }

        ImageSource _start2;
        public ImageSource Start2
        {
            get { return _start2; }
            set
            {
                _start2 = value;
                RaisedPropertyChanged("Start2");
            }
        }

        ImageSource _start3;
        public ImageSource Start3
        {
            get { return _start3; }
            set
            {
                _start3 = value;
                RaisedPropertyChanged("Start3");
            }
        }

        ImageSource _start4;
        public ImageSource Start4
        {
            get { return _start4; }
            set
            {
                _start4 = value;
                RaisedPropertyChanged("Start4");
            }
        }

        ImageSource _start5;
        public ImageSource Start5
        {
            get { return _start5; }
            set
            {
                _start5 = value;
                RaisedPropertyChanged("Start5");
            }
        }

        /// <summary>
        /// Each read builds a new Command holding only its fixed star position.
        /// </summary>
        public Command StartOneCommand
        {
            get
            {
                return new Command(() => { SetRating(1); });
            }
        }
        public Command StartTwoCommand
        {
            get
            {
                return new Command(() => { SetRating(2); });
            }
        }
        public Command StartThreeCommand
        {
            get
            {
                return new Command(() => { SetRating(3); });
            }
        }
        public Command StartFourCommand
        {
            get
            {
                return new Command(() => { SetRating(4); });
            }
        }
        public Command StartFiveCommand
        {
            get
            {
                return new Command(() => { SetRating(5); });
            }
        }

        public void SetRating(int rating)
        {
            // Needs Start1 to be a FileImageSource, which every assignment in this class provides.
            // The switch below sets Start1 again in every case, so the final images depend only on
            // rating.
            if ((Start1 as FileImageSource).File == "star_selected.png")
            {
                Start1 = ImageSource.FromFile("star_outline.png");
            }
            else
            {
                Start1 = ImageSource.FromFile("star_selected.png");
            }

            // Rating N selects stars 1 to N; for example 3 gives stars 1 to 3 selected and 4 to 5
            // outline. Any value outside 1 to 5, including 0 and negatives, resets all five to
            // outline.
            switch (rating)
            {
                case 1:
                    Start1 = ImageSource.FromFile("star_selected.png");
                    Start2 = ImageSource.FromFile("star_outline.png");
                    Start3 = ImageSource.FromFile("star_outline.png");
                    Start4 = ImageSource.FromFile("star_outline.png");
                    Start5 = ImageSource.FromFile("star_outline.png");
                    break;
                case 2:
                    Start1 = ImageSource.FromFile("star_selected.png");
                    Start2 = ImageSource.FromFile("star_selected.png");
                    Start3 = ImageSource.FromFile("star_outline.png");
                    Start4 = ImageSource.FromFile("star_outline.png");
                    Start5 = ImageSource.FromFile("star_outline.png");
                    break;
                case 3:
                    Start1 = ImageSource.FromFile("star_selected.png");
                    Start2 = ImageSource.FromFile("star_selected.png");
                    Start3 = ImageSource.FromFile("star_selected.png");
                    Start4 = ImageSource.FromFile("star_outline.png");
                    Start5 = ImageSource.FromFile("star_outline.png");
                    break;
                case 4:
                    Start1 = ImageSource.FromFile("star_selected.png");
                    Start2 = ImageSource.FromFile("star_selected.png");
                    Start3 = ImageSource.FromFile("star_selected.png");
                    Start4 = ImageSource.FromFile("star_selected.png");
                    Start5 = ImageSource.FromFile("star_outline.png");
                    break;
                case 5:
                    Start1 = ImageSource.FromFile("star_selected.png");
                    Start2 = ImageSource.FromFile("star_selected.png");
                    Start3 = ImageSource.FromFile("star_selected.png");
                    Start4 = ImageSource.FromFile("star_selected.png");
                    Start5 = ImageSource.FromFile("star_selected.png");
                    break;
                default:
                    Start1 = ImageSource.FromFile("star_outline.png");
                    Start2 = ImageSource.FromFile("star_outline.png");
                    Start3 = ImageSource.FromFile("star_outline.png");
                    Start4 = ImageSource.FromFile("star_outline.png");
                    Start5 = ImageSource.FromFile("star_outline.png");
                    break;
            }
        }
    }
}
