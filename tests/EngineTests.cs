using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class InputManagerTests
{
    static InputManager Load()
    {
        Engine.NewGame();
        InputManager manager = new GameObject("InputManager").AddComponent<InputManager>();
        foreach (string name in new[] { "Left", "Right", "Jump", "Fly", "Interact", "Inventory" })
        {
            manager.m_inputDataList.Add(new InputData { m_inputName = name, m_playerPrefKey = name + "Key" });
        }
        Engine.Load();
        return manager;
    }

    [Fact]
    public void BindingsDefaultSaveAndReadBack()
    {
        PlayerPrefs.DeleteAll();
        InputManager manager = Load();
        Assert.Equal(KeyCode.A, manager.FindInputKeyCode("Left", InputType.Keyboard));
        Assert.Equal(KeyCode.Space, manager.FindInputKeyCode("Fly", InputType.Keyboard));
        Assert.Equal(KeyCode.JoystickButton0, manager.FindInputKeyCode("Jump", InputType.Gamepad));
        Assert.Equal(KeyCode.None, manager.FindInputKeyCode("Dance", InputType.Keyboard));

        manager.AssignInput("Left", KeyCode.J, InputType.Keyboard);
        manager = Load();
        Assert.Equal(KeyCode.J, Singleton<InputManager>.Instance.FindInputKeyCode("Left", InputType.Keyboard));
        Assert.Same(manager, Singleton<InputManager>.Instance);
    }
}

public class MaterialFactoryTests
{
    [Fact]
    public void MaterialsAreSharedByShaderAndDisposed()
    {
        MaterialFactory factory = new MaterialFactory();
        Material material = factory.Get("Sprites/Default");
        Assert.Same(material, factory.Get("Sprites/Default"));
        Assert.Equal("PostFX - Default", material.name);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));

        factory.Dispose();
        Assert.True(material == null);
        Assert.NotSame(material, factory.Get("Sprites/Default"));
    }
}
