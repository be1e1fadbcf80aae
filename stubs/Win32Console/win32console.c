/* Stand-in for the Win32 console calls (kernel32, user32) that the program's ConsoleHost makes, for Mono off
   Windows; src/App.config maps both libraries here (dllmap, not on Windows). The process's console is the
   terminal it was started from: it always exists, text attributes become ANSI colours when standard output is a
   terminal, a beep is the terminal bell, a console window cannot flash, and Ctrl+C stays with the terminal. */
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

typedef struct { short X, Y; } COORD;
typedef struct { short Left, Top, Right, Bottom; } SMALL_RECT;
typedef struct { COORD Size, Position; uint16_t Attribute; SMALL_RECT Window; COORD MaxSize; } BUFFER_INFO;

#define CONSOLE_WINDOW ((void *) 1)
#define WS_VISIBLE 0x10000000

static uint16_t attribute = 7;
static int visible = 1;

void *GetConsoleWindow(void) { return CONSOLE_WINDOW; }

void *GetStdHandle(int handle) { return (void *) (intptr_t) -handle; }

int SetConsoleCtrlHandler(void *handler, int add) { return 1; }

int GetConsoleScreenBufferInfo(void *console, BUFFER_INFO *info)
{
  BUFFER_INFO result = { { 80, 25 }, { 0, 0 }, attribute, { 0, 0, 79, 24 }, { 80, 25 } };
  *info = result;
  return 1;
}

int SetConsoleTextAttribute(void *console, uint16_t value)
{
  /* Win32 colour bits are blue 1, green 2, red 4; ANSI numbers them red 1, green 2, blue 4 */
  static const int ansi[8] = { 0, 4, 2, 6, 1, 5, 3, 7 };
  attribute = value;
  if (!isatty(1))
    return 1;
  if (value == 7)
    printf("\033[0m");
  else if ((value & 0xF0) == 0)
    printf("\033[0;%dm", (value & 8 ? 90 : 30) + ansi[value & 7]);
  else
    printf("\033[0;%d;%dm", (value & 8 ? 90 : 30) + ansi[value & 7], (value & 0x80 ? 100 : 40) + ansi[(value >> 4) & 7]);
  fflush(stdout);
  return 1;
}

int ShowWindow(void *window, int command) { int was = visible; visible = command != 0; return was; }

int IsWindowVisible(void *window) { return visible; }

int GetWindowLong(void *window, int index) { return visible ? WS_VISIBLE : 0; }

void FlashWindowEx(void *info) { }

void MessageBeep(int type)
{
  if (isatty(1))
  {
    fputs("\a", stdout);
    fflush(stdout);
  }
}
