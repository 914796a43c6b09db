using System;

namespace TABLETTIPLib
{
    /// <summary>
    /// Stand-in for the COM interop class of the Windows tablet input panel, which these machines
    /// lack: it only says that the panel is shown and on which side.
    /// </summary>
    public class UIHostClass
    {
        public void ShowWnd(bool left)
        {
            Console.WriteLine("Panel de entrada mostrado a la " + (left ? "izquierda" : "derecha"));
        }
    }
}
