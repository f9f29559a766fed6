/*
 * Keeps byte copies of the per-user and per-computer settings files from when it was created. On
 * Dispose it writes those copies back, or deletes a file that did not exist at the start, so a
 * file a test created does not remain.
 */
using System;
using System.IO;

namespace Elmenia.APIDLL.Tests
{
    /// <summary>
    /// Keeps the settings files of both scopes as they were, and puts them back on Dispose.
    /// </summary>
    public sealed class SettingsSnapshot : IDisposable
    {
        public static readonly string UserFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elmenia", "fakeReg.xml");
        public static readonly string ComputerFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Elmenia", "fakeReg.xml");

        /// <summary>
        /// Both files are read in field initializers, so the snapshot holds their state at
        /// construction, before the test changes anything.
        /// </summary>
        private readonly byte[] user = Read(UserFile);
        private readonly byte[] computer = Read(ComputerFile);

        private static byte[] Read(string file)
        {
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        private static void Restore(string file, byte[] content)
        {
            if (content == null)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            else
            {
                File.WriteAllBytes(file, content);
            }
        }

        public void Dispose()
        {
            Restore(UserFile, user);
            Restore(ComputerFile, computer);
        }
    }
}
