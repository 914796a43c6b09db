/*
 * Creates a UIHostClass object and calls its ShowWnd with a true/false flag read from the first
 * command-line argument.
 */
using System;

namespace ShowTIP
{
    internal class TabletTipLauncher
    {
        [STAThread]
        static void Main(string[] args)
        {
            TABLETTIPLib.UIHostClass ClassObj = new TABLETTIPLib.UIHostClass();
            bool bLeft = true;
            if (args != null && args.Length>0)
            {
                // A first argument of exactly "1" keeps the flag true, and any other value, e.g.
                // "0", makes it false.
                bLeft = "1".Equals(args[0]);
            }
            ClassObj.ShowWnd(bLeft);
        }
    }
}
