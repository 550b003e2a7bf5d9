/*
 * Stand-in for the Windows CE system library coredll on the desktop (built by the stubs project
 * with gcc, reached by Mono through the <dllmap> entries of the app's config).
 * It answers the calls of IxtedexDeviceInfo: the OEM string names a Datalogic device, so the
 * app creates its scanner; shortcut and window calls succeed and do nothing.
 */
#include <stdint.h>

#define SPI_GETOEMINFO 0x0102

static const char OEM_INFO[] = "Datalogic desktop stand-in";

int SystemParametersInfoW(unsigned int action, unsigned int size, uint16_t *buffer, unsigned int winIni)
{
    unsigned int i;
    if (action != SPI_GETOEMINFO || buffer == 0 || size == 0)
        return 0;
    for (i = 0; i + 1 < size && OEM_INFO[i] != 0; i++)
        buffer[i] = (uint16_t)OEM_INFO[i];
    buffer[i] = 0;
    return 1;
}

int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
    if (path != 0)
        path[0] = 0;
    return 1;
}

int SHCreateShortcut(char *shortcut, char *target)
{
    return 1;
}

int GetWindowLong(void *window, int index)
{
    return 0;
}

int SetWindowLong(void *window, int index, int value)
{
    return 0;
}
