/*
 * A component holding a font's source asset, material, texture and build settings, with data
 * referencing a tk2dFontData component.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
public class tk2dFont : MonoBehaviour {
    public Object bmFont;

    public Material material;

    public Texture texture;

    public Texture2D gradientTexture;

    public int targetHeight = 640;
    public float targetOrthoSize = 1f;
    public bool dupeCaps;
    public bool flipTextureY;
    public bool manageMaterial;
    public int gradientCount = 1;

    [HideInInspector]
    public int numCharacters = 256;

    public tk2dFontData data = null;}
