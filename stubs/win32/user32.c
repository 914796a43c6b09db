/* Stand-in for the few user32.dll calls that NotepadHelper (AparatosVia) and conversorANSI make.
 * Built as libuser32.so and libUser32.so, the names under which Mono looks "user32.dll" and
 * "User32.dll" up. The stand-in Notepad's document is a file in the working directory named by
 * the window's title. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

static char titulo[4096] = "notepad.txt";

/* Remembers the window's title: the name of the file that WM_SETTEXT writes. */
int SetWindowText(void *ventana, const char *texto)
{
    (void)ventana;
    snprintf(titulo, sizeof titulo, "%s", texto);
    return 1;
}

void *FindWindowEx(void *padre, void *despues, const char *clase, const char *nombre)
{
    (void)padre; (void)despues; (void)clase; (void)nombre;
    return (void *)1;
}

/* Message 12 (WM_SETTEXT) writes the text into the document and prints its name. */
int SendMessage(void *ventana, int mensaje, int wparam, const char *lparam)
{
    (void)ventana; (void)wparam;
    if (mensaje != 12)
        return 0;
    FILE *archivo = fopen(titulo, "w");
    if (archivo == NULL)
        return 0;
    fputs(lparam, archivo);
    fclose(archivo);
    printf("%s\n", titulo);
    fflush(stdout);
    return 1;
}

/* The foreground window is that of the process that started this one: its parent. */
void *GetForegroundWindow(void)
{
    return (void *)(intptr_t)getppid();
}

unsigned int GetWindowThreadProcessId(void *ventana, int *proceso)
{
    *proceso = (int)(intptr_t)ventana;
    return (unsigned int)(intptr_t)ventana;
}
