/*
 * Builds a timestamped path for a new recording file, placed in the working directory when running
 * in the macOS or Windows editor and in the persistent data folder on any other platform.
 */
namespace NatSuite.Recorders.Internal {

    using UnityEngine;

    public static class Utility {

        #region --Operations--

        private static string directory;

        public static string GetPath (string extension) {
            if (directory == null) directory = Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor ?
                System.IO.Directory.GetCurrentDirectory() :
                Application.persistentDataPath;
            // Milliseconds in the stamp keep two calls in the same second apart, e.g.
            // recording_..._12_30_05_041 and _12_30_05_512, though two calls in one millisecond
            // get the same name.
            var time = System.DateTime.Now.ToString(@"yyyy_MM_dd_HH_mm_ss_fff");
            var fileName = $"recording_{time}" + extension;
            var path = System.IO.Path.Combine(directory, fileName);
            return path;
        }
        #endregion
    }
}
