/* Stand-in for Windows' re.dll, which can't be had here: reads the counters from /proc/net/dev. */
#include <stdio.h>
#include <string.h>

static unsigned int recv_bytes, xmit_bytes;

static char *find(unsigned int n, char *buf, int size)
{
	FILE *f = fopen("/proc/net/dev", "r");
	char *colon = NULL;
	unsigned int i = 0;
	if (!f)
		return NULL;
	fgets(buf, size, f);
	fgets(buf, size, f);
	while (!colon && fgets(buf, size, f))
		if (i++ == n)
			colon = strchr(buf, ':');
	fclose(f);
	return colon;
}

unsigned int EnumNetInterfaces(void)
{
	char buf[512];
	unsigned int n = 0;
	while (find(n, buf, sizeof buf))
		n++;
	return n;
}

char *GetNetInterfaceName(unsigned int n)
{
	char buf[512], *colon = find(n, buf, sizeof buf), *name = buf;
	if (!colon)
		return NULL;
	*colon = 0;
	while (*name == ' ')
		name++;
	return strdup(name);
}

void UpdateNetInterfaceInfo(unsigned int n)
{
	char buf[512], *colon = find(n, buf, sizeof buf);
	unsigned long long r = 0, x = 0;
	if (colon)
		sscanf(colon + 1, "%llu %*u %*u %*u %*u %*u %*u %*u %llu", &r, &x);
	recv_bytes = r;
	xmit_bytes = x;
}

unsigned int GetNetInterfaceRecv(void)
{
	return recv_bytes;
}

unsigned int GetNetInterfaceXmit(void)
{
	return xmit_bytes;
}
