/// <summary>
/// Console callbacks: show and hide the console UI, handle an entered debug string and return a
/// bool, and accept text entered from outside.
/// </summary>
public interface SFKeyboardConsoleDebugStringDelegate
{
	void ShowConsoleUI();

	void HideConsoleUI();

	bool ConsoleDebugStringWasEntered(string debugString);

	void TextWasExternallyEnteredIntoConsole(string consoleString);
}
