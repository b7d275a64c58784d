/*
 * Downloads a PDF from a URL and opens it in an app the user picks. OpenPdf checks storage
 * permission first, then fetches the bytes, writes them to the public Downloads folder as
 * "<fileName>.pdf" and fires a view chooser for that file. Every failure is reported through the
 * given dialog service instead of being thrown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Droid1.Native;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(PDFViewAndroid))]
namespace SELLEZO.SGAProfessor.Droid1.Native
{
    public class PDFViewAndroid : IPDFViewAndroid
    {
        public async Task OpenPdf(string url, ISMCDialogService navigation, string fileName)
        {
            try
            {
                var status = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Storage);
                if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    var results = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Storage);
                    // Only the first returned permission result is checked; anything other than
                    // Denied lets the download go ahead.
                    if (results.Any())
                    {
                        if (results.FirstOrDefault().Value == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
                        {
                            await navigation.Show("Atenção", "Para continuar você deve permitir que o ZENDEREN Mobile acesse sua pasta de arquivos.", "OK");
                            return;
                        }
                    }
                }

                var ws = new HttpClient();
                // The whole response is held in memory before it is written.
                var content = await ws.GetByteArrayAsync(new Uri(url));

                // The name gets ".pdf" appended, e.g. "boletim" becomes Downloads/boletim.pdf, and
                // a file already there is deleted.
                var localpath = new global::Java.IO.File((string)Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).ToString(), $"{fileName}.pdf");

                if (localpath.Exists())
                    localpath.Delete();

                // A write error shows its own message and returns, so no viewer is launched for a
                // partial file.
                try
                {
                    var stream = new global::Java.IO.FileOutputStream(localpath);
                    stream.Write(content.ToArray());
                    stream.Flush();
                    stream.Close();
                }
                catch (System.Exception ex)
                {
                    await navigation.Show("Atenção", $"Ocorreu um erro ao carregar o arquivo. Por favor tente mais tarde.:{ex.Message}", "OK");
                    return;
                }

                // The chooser is started only if the file exists after writing.
                if (localpath.Exists())
                {
                    var builder = new global::Android.OS.StrictMode.VmPolicy.Builder();
                    global::Android.OS.StrictMode.SetVmPolicy(builder.Build());

                    var docSharingUri = global::Android.Net.Uri.FromFile(localpath);

                    var ext = global::Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(global::Android.Net.Uri.FromFile(localpath).ToString());
                    var mimeType = global::Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext);

                    var openDocIntent = new Intent(Intent.ActionView);
                    openDocIntent.AddFlags(ActivityFlags.GrantPersistableUriPermission);
                    openDocIntent.SetDataAndType(docSharingUri, mimeType);

                    Xamarin.Forms.Forms.Context.StartActivity(Intent.CreateChooser(openDocIntent, "Choose App"));

                }

            }
            catch (Exception ex)
            {
                // Catches permission, network and Uri errors, such as a malformed url.
                await navigation.Show("Atenção", $"Ocorreu um erro ao carregar o arquivo. Por favor tente mais tarde.:{ex.Message}", "OK");
            }
        }
    }
}
