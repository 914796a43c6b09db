/*
 * Rewrites the text file named by the first argument in place, re-encoding its contents as Windows
 * code page 1252. Main handles help switches and a missing file, then reads the whole file and
 * writes it back. Usage and error text go through ayuda, which prints only when the foreground
 * window belongs to a process named "cmd", borrowing that console for the duration of the message.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace conversorANSI
{
    class Program
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool AllocConsole();
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeConsole();

        [DllImport("kernel32", SetLastError = true)]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [STAThread]

        static void ayuda(int msg,string extra)
        {
            // Element 0 is the program's own path; only its file name is shown in the usage line.
            string programa = Environment.GetCommandLineArgs()[0];

            IntPtr foregroundWindowHandle = GetForegroundWindow();
            int foregroundPID;
            GetWindowThreadProcessId(foregroundWindowHandle, out foregroundPID);
            Process foregroundProc = System.Diagnostics.Process.GetProcessById(foregroundPID);

            // For any other foreground process nothing is printed, so help and errors are silent.
            if (foregroundProc.ProcessName == "cmd")
            {
                // Attaching lets Console.WriteLine reach that window; FreeConsole afterwards
                // detaches it again.
                AttachConsole(foregroundProc.Id);

                // 1 is usage, 2 reports extra as a missing path, and any other value prints extra
                // as failure text.
                switch (msg)
                {
                    case 1:
                        Console.WriteLine("Convierte el fichero a ANSI\nUso: {0} fichero", Path.GetFileName(programa));
                        break;

                    case 2:
                        Console.WriteLine("El fichero \"{0}\" no existe", extra);
                        break;

                    default:
                        Console.WriteLine("The process failed: {0}", extra);
                        break;
                }

                FreeConsole();
            }
        }

        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                ayuda(1, "");
                return;
            }

            // Help switches match exactly and case-sensitively.
            if (args[0] == "?" || args[0] == "-?" || args[0] == "\\?" || args[0] == "/?")
            {
                ayuda(1, "");
                return;
            }

            try
            {
                if (!File.Exists(args[0]))
                {
                    ayuda(2, args[0]);
                    return;
                }

                // Lee el fichero de texto a convertir
                StreamReader sr = new StreamReader(args[0]);
                // The full text is loaded and the reader closed before the writer opens the same
                // path with append false, which truncates the file.
                string texto = sr.ReadToEnd();
                sr.Close();

                // Escribe el convertido
                StreamWriter sw = new StreamWriter(args[0], false, System.Text.Encoding.GetEncoding(1252));
                sw.Write(texto);
                sw.Close();
            }
            catch (Exception e)
            {
                // Any read, write or encoding exception is reported through message 3 with its
                // full text.
                ayuda(3, e.ToString());
            }
        }
    }
}
