/* Stand-in for Windows' wininet.dll: built into libwininet.so beside SDMReader.exe, where Mono
   finds it for DllImport("wininet.dll"). It always reports a LAN connection. */
#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *connectionDescription, int reservedValue)
{
    *connectionDescription = INTERNET_CONNECTION_LAN;
    return 1;
}
