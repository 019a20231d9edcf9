// Stands in for the Unity engine: components with no device behind them, which only keep their
// state, and the attributes, Material and Shader that src/ names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Plays no clips: keeps its bools and the name of the state last played
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public string state { get; private set; }

        public void SetBool(string name, bool value)
        {
            m_bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_bools.TryGetValue(name, out bool value) && value;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Shader : Object
    {
        // A few of the engine's built-in shaders
        private static readonly string[] s_builtIn = { "Sprites/Default", "Unlit/Color", "Unlit/Texture", "Hidden/Internal-Colored" };

        public static Shader Find(string name)
        {
            return Array.IndexOf(s_builtIn, name) < 0 ? null : new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
