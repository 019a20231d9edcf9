/*
 * Keeps keyboard and gamepad key bindings by action name and survives scene loads. In Awake, each
 * binding is read from PlayerPrefs, falling back to a default key name, and written into the
 * matching entry of m_inputDataList. The components here then look up key codes by action and
 * input type through FindInputKeyCode in their Start methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputManager : Singleton<InputManager>
{
    public List<InputData> m_inputDataList = new List<InputData>();

    void Awake()
    {
        Init();
    }

    void Init()
    {

        DontDestroyOnLoad(gameObject);

        // The unedited input binds
        AssignInput("Left", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("LeftKey", "A")), InputType.Keyboard);
        AssignInput("Right", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("RightKey", "D")), InputType.Keyboard);
        AssignInput("Jump", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("JumpKey", "W")), InputType.Keyboard);
        AssignInput("Fly", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("FlyKey", "Space")), InputType.Keyboard);
        AssignInput("Interact", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("InteractKey", "E")), InputType.Keyboard);
        AssignInput("Inventory", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("InventoryKey", "I")), InputType.Keyboard);

        // The gamepad binds
        AssignInput("Jump", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("JumpPad", "JoystickButton0")), InputType.Gamepad);
        AssignInput("Fly", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("FlyPad", "JoystickButton2")), InputType.Gamepad);
        AssignInput("Interact", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("InteractPad", "JoystickButton3")), InputType.Gamepad);
        AssignInput("Inventory", (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("InventoryPad", "JoystickButton5")), InputType.Gamepad);

    }

    public void AssignInput(string inputName, KeyCode inputKeyCode, InputType inputType)
    {
        // Only entries already in m_inputDataList are updated. A name that matches no entry
        // changes nothing, and the loop stops after the first match.
        foreach (InputData inputData in m_inputDataList)
        {
            if (inputName == inputData.m_inputName)
            {
                if (inputType == InputType.Keyboard)
                {
                    inputData.m_keyboardInputKeyCode = inputKeyCode;
                    // Keyboard binds are saved under the entry's own PlayerPrefs key, while
                    // gamepad binds are kept only in memory.
                    PlayerPrefs.SetString(inputData.m_playerPrefKey, inputKeyCode.ToString());
                    break;
                }
                else if (inputType == InputType.Gamepad)
                {
                    inputData.m_gamepadInputKeyCode = inputKeyCode;
                    break;
                }
                break;
            }
        }
    }


    public KeyCode FindInputKeyCode(string inputName, InputType inputType)
    {
        // KeyCode.None is what comes back when no entry has the requested name.
        KeyCode keyCode = KeyCode.None;
        foreach (InputData inputData in m_inputDataList)
        {
            if (inputName == inputData.m_inputName)
            {
                if (inputType == InputType.Keyboard)
                {
                    keyCode = inputData.m_keyboardInputKeyCode;
                    break;
                }
                else if (inputType == InputType.Gamepad)
                {
                    keyCode = inputData.m_gamepadInputKeyCode;
                    break;
                }
            }
        }
        return keyCode;
    }
}
