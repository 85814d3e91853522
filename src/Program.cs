using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace SlideLevelEditor
{
    /// <summary>
    /// Entry point: runs either the editor window or a headless binary export of one level file.
    /// </summary>
    static class Program
    {

        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var args = Environment.GetCommandLineArgs();

            args = args.Where(a => !String.IsNullOrEmpty(a)).ToArray();

            // "-export <levelfile>" skips the window; args[0] is the program path itself.
            if (args.Count() >= 3 && args[1] == "-export")
            {

                FormMain form = new FormMain();
                
                string levelFile = args[2];

                form.LoadLevel(levelFile);
                
                // The output keeps the level's folder and base name, so "maps\one.xml" becomes
                // "maps\one.bin".
                string fileName = Path.Combine(Path.GetDirectoryName(levelFile), Path.GetFileNameWithoutExtension(levelFile) + ".bin");

                // Validation and write errors are returned here and end the run with exit code 1,
                // but message boxes can still appear.
                string r = form.Level.WriteBinary(fileName);
                if (r != null)
                {
                    Console.Error.WriteLine(r);
                    Environment.ExitCode = 1;
                }
                
            }
            else
            {

                Application.Run(new FormMain());

            }

        }

    }

}
