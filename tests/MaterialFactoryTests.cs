using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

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
        // Unity's == treats a destroyed Material as null, so Dispose destroyed the shared one.
        Assert.True(material == null);
        Assert.NotSame(material, factory.Get("Sprites/Default"));
    }
}
