/*
 * Keyboard callbacks for the began, ended and active phases of a key, each given the Unity
 * KeyCode.
 */
using UnityEngine;

public interface SFKeyboardInputDelegate
{
	void KeyboardInputBegan(KeyCode keyCode);

	void KeyboardInputEnded(KeyCode keyCode);

	void KeyboardInputActive(KeyCode keyCode);
}
