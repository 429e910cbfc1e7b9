/* Stand-in for Unmanaged.dll: the native Encrypt/Decrypt that Authorisation uses to keep sign-in codes as printable text under a key. */
#include <string.h>

#define FIRST 0x21
#define SPAN 94
/* The callers pass a StringBuilder of the default capacity (16) for the result. */
#define MAX_OUT 15

static int convert(const char *in, const char *key, char *out, int encrypt)
{
	size_t klen, i;
	int prev = 0;

	if (out == NULL)
		return 0;
	out[0] = '\0';
	if (in == NULL)
		return 0;
	klen = key != NULL ? strlen(key) : 0;
	for (i = 0; i < klen; i++)
		prev = (prev * 31 + (unsigned char)key[i]) % SPAN;
	for (i = 0; in[i] != '\0' && i < MAX_OUT; i++)
	{
		int c = (unsigned char)in[i];
		int k = (klen > 0 ? (unsigned char)key[i % klen] : 0) + prev + (int)i * 7;
		int v;

		if (c < FIRST || c >= FIRST + SPAN)
		{
			out[i] = (char)c;
			continue;
		}
		if (encrypt)
		{
			v = c - FIRST;
			out[i] = (char)(FIRST + (v + k) % SPAN);
		}
		else
		{
			v = ((c - FIRST - k) % SPAN + SPAN) % SPAN;
			out[i] = (char)(FIRST + v);
		}
		prev = v;
	}
	out[i] = '\0';
	return 1;
}

int Encrypt(const char *plainCode, const char *key, char *crypCode)
{
	return convert(plainCode, key, crypCode, 1);
}

int Decrypt(const char *crypCode, const char *key, char *plainCode)
{
	return convert(crypCode, key, plainCode, 0);
}
