/* Stand-in for the Windows user32.dll window calls WizComfort makes to hide the taskbar: there is no taskbar window here, so FindWindow finds none. */
int FindWindow(const char *className, const char *windowName)
{
	return 0;
}

int ShowWindow(int window, int command)
{
	return 0;
}
