/* Stand-in for the kernel32.dll console calls that conversorANSI makes, built as libkernel32.so.
 * The console is the one the process inherited, so attaching and freeing it succeed. */

int AttachConsole(int proceso)
{
    (void)proceso;
    return 1;
}

int FreeConsole(void)
{
    return 1;
}
