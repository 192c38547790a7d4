/* Stand-in for InternetGetConnectedState of Windows' wininet.dll, which the weather settings' 联网更新
   calls (Form_WetherInfoSeting), where the OS is not Windows: built as libwininet.so beside
   GallaRex.exe, to which GallaRex.exe.config maps wininet.DLL. It reports a connection (through a
   LAN) when a network interface other than loopback is up. */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *a;
    int up = 0;
    *flags = 0;
    if (getifaddrs(&list) != 0)
    {
        return 0;
    }
    for (a = list; a != NULL; a = a->ifa_next)
    {
        if ((a->ifa_flags & IFF_UP) && !(a->ifa_flags & IFF_LOOPBACK))
        {
            up = 1;
        }
    }
    freeifaddrs(list);
    if (up)
    {
        *flags = INTERNET_CONNECTION_LAN;
    }
    return up;
}
