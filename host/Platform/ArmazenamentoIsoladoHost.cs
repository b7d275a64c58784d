// Stands in for the Android app's isolated storage: a folder on this machine (PlataformaHost.PastaDados).
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Xamarin.Forms' isolated storage kept in a folder; paths are relative to it.
    /// </summary>
    public class ArmazenamentoIsoladoHost : IIsolatedStorageFile
    {
        #region Campos

        /// <summary>
        /// Root folder; every path the interface receives is resolved against it by Caminho.
        /// </summary>
        private readonly string _pasta;

        #endregion

        #region Construtor

        public ArmazenamentoIsoladoHost(string pasta)
        {
            _pasta = pasta;
            // Created up front so the methods below can assume the root exists; CreateDirectory
            // does nothing when it already does.
            Directory.CreateDirectory(_pasta);
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Synchronous file-system work wrapped in completed tasks: these methods never yield, and
        /// IO exceptions are thrown when the method is called, not when the task is awaited.
        /// </summary>
        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Caminho(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Caminho(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Caminho(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Caminho(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            // The default share mode is FileShare.Read: others may read the file while this stream
            // is open, but not write it.
            return OpenFileAsync(path, mode, access, FileShare.Read);
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Stream arquivo = new FileStream(Caminho(path), mode, access, share);
            return Task.FromResult(arquivo);
        }

        private string Caminho(string path)
        {
            // Paths are joined, not normalised, e.g. "a/b.txt" under root R gives R/a/b.txt.
            return Path.Combine(_pasta, path);
        }

        #endregion
    }
}
