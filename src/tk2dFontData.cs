/*
 * Declares serializable kerning pairs and a component that holds a font's line height, glyphs,
 * kerning table, material and gradient texture settings.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontKerning {
    public int c0;
    public int c1;
    public float amount;}

[AddComponentMenu("2D Toolkit/Backend/tk2dFontData")]
public class tk2dFontData : MonoBehaviour {
    public float lineHeight;

    public tk2dFontChar[] chars;
    public tk2dFontKerning[] kerning;

    public float largestWidth;

    public Material material;

    public Texture2D gradientTexture;
    public bool textureGradients;

    public int gradientCount = 1;}
