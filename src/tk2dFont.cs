using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
public class tk2dFont : MonoBehaviour {
    public Object bmFont;

    public Material material;

    public Texture texture;

    public Texture2D gradientTexture;

    /// <summary>
    /// 0x280 is 640.
    /// </summary>
    public int targetHeight = 0x280;
    public float targetOrthoSize = 1f;
    public bool dupeCaps;
    public bool flipTextureY;
    public bool manageMaterial;
    public int gradientCount = 1;

    [HideInInspector]
    public int numCharacters = 0x100;

    public tk2dFontData data = null;}
