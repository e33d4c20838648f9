/*
 * Stand-in for UsbHidKeyTools.dll, the native library of the USB key that ReadHID reads.
 * There is no key here: one counts as plugged in while the environment variable USB_KEY_SSID
 * is set, and its text is what the key holds. Both calls return 0 on success.
 * Build: gcc -shared -fPIC -o stubs/libUsbHidKeyTools.so stubs/UsbHidKeyTools.c
 */
#include <stdlib.h>
#include <string.h>

#define KEY_VARIABLE "USB_KEY_SSID"
#define BUFFER_SIZE 16

int hidDeviceDetect(int *hasDevice)
{
    *hasDevice = getenv(KEY_VARIABLE) != NULL;
    return 0;
}

int hidReadData(char *pData, int *dataLength)
{
    const char *text = getenv(KEY_VARIABLE);
    if (text == NULL)
    {
        return 1;
    }
    strncpy(pData, text, BUFFER_SIZE - 1);
    pData[BUFFER_SIZE - 1] = '\0';
    *dataLength = (int)strlen(pData);
    return 0;
}
