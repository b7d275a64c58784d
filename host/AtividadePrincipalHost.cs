// Stands in for part 020's MainActivity (OnCreate, SELLEZOOnCreate) in what it does before LoadApplication and
// needs no App: Forms flags, culture and time zone, the student token, the badge, Firebase.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Util;
using SELLEZO.SGAProfessor.Droid.Autenticacao;
using SELLEZO.SGAProfessor.Droid.Native.Badge;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Os passos de MainActivity antes de LoadApplication. Depois de PlataformaHost.Init(), no thread
    /// principal; chamar de novo não muda nada.
    /// </summary>
    public static class AtividadePrincipalHost
    {
        #region Constantes

        /// <summary>
        /// Fuso do aparelho ("Brazil/East" de MainActivity).
        /// </summary>
        public const string FusoHorario = "America/Sao_Paulo";

        #endregion

        #region Campos

        private static readonly CultureInfo _cultura = CultureInfo.GetCultureInfo("pt-BR");

        #endregion

        #region Métodos

        public static void Preparar()
        {
            Device.SetFlags(new[] { "CarouselView_Experimental", "Visual_Experimental" });

            DefinirTimeZone();

            TokenManagerHelper.Instance = ValidarTokenAluno.Create();

            InitBadge();

            MensageriaHost.Iniciar();
        }

        /// <summary>
        /// Datas em pt-BR no thread principal (como MainActivity) e nos demais (o idioma do aparelho);
        /// o fuso de Brasília quando a variável TZ não escolhe outro.
        /// </summary>
        private static void DefinirTimeZone()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TZ")) && File.Exists(Path.Combine("/usr/share/zoneinfo", FusoHorario)))
            {
                Environment.SetEnvironmentVariable("TZ", FusoHorario);
                // O SQLite nativo lê o fuso do ambiente do processo ('localtime'), não o do .NET.
                setenv("TZ", FusoHorario, 1);
                tzset();
                TimeZoneInfo.ClearCachedData();
            }

            CultureInfo.DefaultThreadCurrentCulture = _cultura;
            CultureInfo.DefaultThreadCurrentUICulture = _cultura;
            Thread.CurrentThread.CurrentCulture = _cultura;
            Thread.CurrentThread.CurrentUICulture = _cultura;
        }

        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        [DllImport("libc")]
        private static extern void tzset();

        private static void InitBadge()
        {
            try
            {
                CrossBadge.Current = new BadgeImplementation();
                CrossBadge.Current.ClearBadge();
            }
            catch
            {
            }
        }

        #endregion
    }
}
