/*
 * Saves a byte array to the public Downloads folder under a cleaned-up name and opens it in an app
 * the user picks. AbrirArquivo writes the file and hands the path to OpenFile, which queues the
 * viewer launch on the UI thread and then posts a "listaDeMaterialIsBusy" message so subscribers
 * can update their busy state.
 */
using Android.Content;
using Android.OS;
using System.IO;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System.Threading.Tasks;
using AndroidX.Core.Content;
using Android.App;
using Android.Runtime;
using Java.IO;
using System;
using SELLEZO.SGAProfessor.Droid1.Native;
using Android.Content.Res;
using Android.Webkit;
using Android.Widget;

[assembly: Dependency(typeof(AbrirArquivoDroid))]
namespace SELLEZO.SGAProfessor.Droid1.Native
{
    public class AbrirArquivoDroid : IAbrirArquivo
    {
        public Task<bool> AbrirArquivo(string filename, byte[] bytes)
        {
            var localpath = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).Path;

            var type = Path.GetExtension(filename);
            switch (type.ToLower())
            {
                case ".doc":
                case ".xls":
                case ".docx":
                case ".pdf":
                case ".xlsx":
                case ".jpg":
                case ".jpeg":
                case ".png":
                default:
                    break;
            }

            // Spaces and dots are removed from the base name and the extension is added back, e.g.
            // "Plano de Aula.pdf" becomes "PlanodeAula.pdf".
            var mFile = localpath + "/" + filename.Replace(" ", "").Replace(type, "").Replace(".", "") + type;

            var file = new global::Java.IO.File(mFile);
            // Any earlier download with the same cleaned name is replaced.
            if (file.Exists()) file.Delete();

            System.IO.File.WriteAllBytes(mFile, bytes);
            OpenFile(mFile);

            // True is returned once the bytes are written; the viewer is launched later on the
            // main thread.
            return Task.FromResult(true);
        }

        public void OpenFile(string filePath)
        {
            var file = new global::Java.IO.File(filePath);
            file.SetReadable(true);

            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var builder = new global::Android.OS.StrictMode.VmPolicy.Builder();
                    global::Android.OS.StrictMode.SetVmPolicy(builder.Build());

                    var docSharingUri = global::Android.Net.Uri.FromFile(file);

                    // The MIME type comes from the file's extension, e.g. ".pdf" gives
                    // "application/pdf".
                    var ext = global::Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(file).ToString());
                    var mimeType = global::Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext);

                    var openDocIntent = new Intent(Intent.ActionView);
                    openDocIntent.AddFlags(ActivityFlags.GrantPersistableUriPermission);
                    openDocIntent.SetDataAndType(docSharingUri, mimeType);

                    Xamarin.Forms.Forms.Context.StartActivity(Intent.CreateChooser(openDocIntent, "Selecione um aplicativo"));
                    SendindMessaginIsBusy();
                    return;

                });
            }
            catch (System.Exception ex)
            {
                Toast.MakeText(Xamarin.Forms.Forms.Context, ex.Message, ToastLength.Short).Show();
            }
        }

        private void SendindMessaginIsBusy()
        {
            // Subscribers must register with a string sender type and this same message name.
            Xamarin.Forms.MessagingCenter.Send("listaDeMaterialIsBusy", "listaDeMaterialIsBusy");
        }
    }


}
