/* Stand-in for the filter-driver package's AsFilterDriver.dll under Mono (not the vendor DLL): GetOsVersion
   gives this machine's OS version as major.minor from uname. Built by .ci/run into stubs/libkernel32.so
   beside the kernel32 stand-in and mapped by stubs/dllmap.config. */
#include <stdio.h>
#include <sys/utsname.h>

double GetOsVersion(void) {
    struct utsname u;
    int major = 0, minor = 0;
    if (uname(&u) == 0) sscanf(u.release, "%d.%d", &major, &minor);
    return major + minor / (minor >= 10 ? 100.0 : 10.0);
}
