/* Stand-in for the Windows command prompt, built as bin/cmd: runs the command it is given (after
 * an optional /c) as its child and returns its exit code. A compiled program, so that the child
 * sees its parent's process name as "cmd". */
#include <stdio.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    int primero = (argc > 1 && (strcmp(argv[1], "/c") == 0 || strcmp(argv[1], "/C") == 0)) ? 2 : 1;
    if (primero >= argc)
        return 0;
    pid_t hijo = fork();
    if (hijo == 0)
    {
        execvp(argv[primero], argv + primero);
        perror(argv[primero]);
        _exit(127);
    }
    int estado = 0;
    waitpid(hijo, &estado, 0);
    return WIFEXITED(estado) ? WEXITSTATUS(estado) : 1;
}
