/*
 * Stand-in for the Windows user32.dll calls of CLXProxy and RalteNix, and for the one host
 * window they look for: CalcuLuX, Photometrics or EvalPrep (registered message CLX_PROXY<pid>,
 * PHM_PROXY<pid>, EVP_PROXY<pid>) or Relux (UWM_RELUX_GET_HWND). Those hosts are Windows
 * programs that cannot be had here. Mapped in place of user32.dll by the dllmap in each
 * program's .exe.config (app.config); built with gcc by stubs/user32/user32.targets.
 *
 * Settings (environment):
 *   USER32_STUB_MESSAGE   the registered message the host window answers with its handle;
 *                         unset or empty: no window answers.
 *   USER32_STUB_COPYDATA  file to which the text of each WM_COPYDATA sent to the host is
 *                         appended, followed by a newline.
 *
 * Strings arrive as UTF-8; COPYDATASTRUCT.cbData counts characters plus one, so the text is
 * written up to its terminating NUL, not cbData bytes.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define WM_COPYDATA 0x004A
#define OTHER_HWND 0x1111 /* a window that answers no registered message */
#define HOST_HWND 0x4242  /* the host window */
#define MAX_MESSAGES 64

typedef struct {
	uintptr_t dwData;
	uint32_t cbData;
	const char *lpData;
} COPYDATASTRUCT;

typedef int (*WNDENUMPROC)(int hwnd, int lParam);

static char *gMessages[MAX_MESSAGES];
static int gMessageCount = 0;

/* Returns the same id (0xC000 and up) for the same name, like Windows. */
unsigned int RegisterWindowMessage(const char *aName)
{
	int i;
	for (i = 0; i < gMessageCount; i++) {
		if (strcmp(gMessages[i], aName) == 0) {
			return 0xC000 + i;
		}
	}
	if (gMessageCount == MAX_MESSAGES) {
		return 0;
	}
	gMessages[gMessageCount] = strdup(aName);
	return 0xC000 + gMessageCount++;
}

/* Two top-level windows: another program's and the host's. */
int EnumWindows(WNDENUMPROC aCallback, int aParam)
{
	if (aCallback(OTHER_HWND, aParam)) {
		aCallback(HOST_HWND, aParam);
	}
	return 1;
}

/* The host answers its registered message with its own handle; other messages get 0. */
int SendMessageTimeout(intptr_t aHwnd, unsigned int aMsg, int aWParam, int aLParam,
		       unsigned int aFlags, unsigned int aTimeout, intptr_t *aResult)
{
	const char *lName = getenv("USER32_STUB_MESSAGE");
	*aResult = 0;
	if (aHwnd == HOST_HWND && lName != NULL && lName[0] != '\0' && aMsg >= 0xC000
	    && aMsg < 0xC000 + (unsigned int)gMessageCount
	    && strcmp(gMessages[aMsg - 0xC000], lName) == 0) {
		*aResult = HOST_HWND;
	}
	return 1;
}

/* WM_COPYDATA to the host: its text is appended to the USER32_STUB_COPYDATA file. */
int SendMessage(intptr_t aHwnd, int aMsg, int aWParam, const COPYDATASTRUCT *aData)
{
	const char *lFile = getenv("USER32_STUB_COPYDATA");
	FILE *lOut;
	if (aHwnd != HOST_HWND || aMsg != WM_COPYDATA || aData == NULL || aData->lpData == NULL) {
		return 0;
	}
	if (lFile == NULL || (lOut = fopen(lFile, "a")) == NULL) {
		return 0;
	}
	fputs(aData->lpData, lOut);
	fputc('\n', lOut);
	fclose(lOut);
	return 1;
}
