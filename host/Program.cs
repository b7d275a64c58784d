using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Host
{
    public class Program
    {
        public static int Main(string[] args)
        {
            PlataformaHost.Init();

            var aplicacao = new Xamarin.Forms.Application { MainPage = new ContentPage { Title = "teste", Content = new Label { Text = "ok" } } };

            PlataformaHost.ExecutarPendentes();

            Console.WriteLine(aplicacao.MainPage.Title);
            return 0;
        }
    }
}
