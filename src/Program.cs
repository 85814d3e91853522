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

            var split = Environment.GetCommandLineArgs();

            split = split.Where(a => !String.IsNullOrEmpty(a)).ToArray();

            // "-export <levelfile>" skips the window; split[0] is the program path itself.
            if (split.Count() >= 3 && split[1] == "-export")
            {

                FormMain x = new FormMain();
                
                string LevelFile = split[2];

                x.LoadLevel(LevelFile);
                
                // The output keeps the level's folder and base name, so "maps\one.xml" becomes
                // "maps\one.bin".
                string fileName = Path.Combine(Path.GetDirectoryName(LevelFile), Path.GetFileNameWithoutExtension(LevelFile) + ".bin");

                // Validation and write errors are returned here and end the run with exit code 1,
                // but message boxes can still appear.
                string r = x.Level.WriteBinary(fileName);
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
