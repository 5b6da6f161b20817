/* Stand-in for Windows' wininet.dll, which is not on this machine: built to libwininet.so beside
   FoodServerIPUpdater.exe, where Mono finds it for DllImport("wininet.dll"). Reports connected
   (LAN) while /proc/net/route holds a default route, else not connected (offline). */
#include <stdio.h>
#include <string.h>

#define INTERNET_CONNECTION_LAN 0x2
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(int *flags, int reserved)
{
    char line[512], iface[64], destination[64];
    int connected = 0;
    FILE *routes = fopen("/proc/net/route", "r");
    (void)reserved;
    if (routes) {
        while (fgets(line, sizeof line, routes))
            if (sscanf(line, "%63s %63s", iface, destination) == 2 && strcmp(destination, "00000000") == 0)
                connected = 1;
        fclose(routes);
    }
    if (flags) *flags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
