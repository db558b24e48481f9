/*
 * Stand-in for the Windows iphlpapi call SendARP that the drive scanner (003_FenteZa,
 * LANRAVO_NetFunctions.NET_getMACadr) P/Invokes from "iphlpapi.dll". Built by the build into
 * bin/libiphlpapi.so, where Mono finds it. Not Windows' code: written from what the caller passes.
 *
 * - DestIP is the IPv4 address in network byte order (IPAddress.Address); SrcIP is ignored.
 * - The MAC is read from the system ARP table (/proc/net/arp, complete entries only). When the
 *   address is not there yet, one empty UDP datagram to it (port 9, discard) makes the kernel ask
 *   by ARP, and the table is read again for up to one second.
 * - Returns 0 (NO_ERROR) with the 6 bytes and *PhyAddrLen = 6, else 67 (ERROR_BAD_NET_NAME).
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>

static int arp_lookup(const char *ip, unsigned char *mac)
{
    FILE *f = fopen("/proc/net/arp", "r");
    if (!f) return 0;
    char line[256], addr[64], hw[64];
    unsigned int type, flags, m[6];
    int found = 0;
    if (!fgets(line, sizeof line, f)) { fclose(f); return 0; } /* header */
    while (!found && fgets(line, sizeof line, f))
    {
        if (sscanf(line, "%63s 0x%x 0x%x %63s", addr, &type, &flags, hw) != 4) continue;
        if (strcmp(addr, ip) != 0 || !(flags & 0x2)) continue;
        if (sscanf(hw, "%x:%x:%x:%x:%x:%x", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) != 6) continue;
        for (int i = 0; i < 6; i++) mac[i] = (unsigned char)m[i];
        found = 1;
    }
    fclose(f);
    return found;
}

int SendARP(unsigned int DestIP, unsigned int SrcIP, unsigned char *pMacAddr, unsigned int *PhyAddrLen)
{
    (void)SrcIP;
    struct in_addr a = { .s_addr = DestIP };
    char ip[INET_ADDRSTRLEN];
    inet_ntop(AF_INET, &a, ip, sizeof ip);
    unsigned char mac[6];
    int found = arp_lookup(ip, mac);
    if (!found)
    {
        int s = socket(AF_INET, SOCK_DGRAM, 0);
        if (s >= 0)
        {
            struct sockaddr_in to = { .sin_family = AF_INET, .sin_port = htons(9), .sin_addr = a };
            sendto(s, "", 0, 0, (struct sockaddr *)&to, sizeof to);
            close(s);
        }
        for (int i = 0; i < 20 && !found; i++) { usleep(50000); found = arp_lookup(ip, mac); }
    }
    if (!found || !pMacAddr || !PhyAddrLen || *PhyAddrLen < 6) return 67;
    memcpy(pMacAddr, mac, 6);
    *PhyAddrLen = 6;
    return 0;
}
