/*
 * Caches one Material per shader name, creating it on the first request and reusing it after that.
 * Dispose destroys every cached material and empties the cache, so later requests build new ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A factory that generates easy to release/discard materials.
    /// </summary>
    public sealed class MaterialFactory : IDisposable
    {
        private Dictionary<string, Material> m_Materials;

        // Constructor
        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        // Get a material using a specified shader
        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                // An unknown shader name throws ArgumentException instead of caching a null
                // material.
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last slash, so a shader path a/b/Blur
                // gives "PostFX - Blur"; without a slash, LastIndexOf returns -1 and the whole
                // name is kept. DontSave keeps the material out of saved scenes.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        // Release all the generated assets
        public void Dispose()
        {
            foreach (var material in m_Materials.Values)
                GraphicsUtils.Destroy(material);

            m_Materials.Clear();
        }
    }
}
