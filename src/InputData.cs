using UnityEngine;

public enum InputType
{
    Keyboard,
    Gamepad
}

/// <summary>
/// One action's bindings; m_playerPrefKey is where InputManager saves the keyboard key.
/// </summary>
[System.Serializable]
public class InputData
{
    public string m_inputName;
    public string m_playerPrefKey;
    public KeyCode m_keyboardInputKeyCode;
    public KeyCode m_gamepadInputKeyCode;
}
