/*
 * Checks that a tk2dFont's numCharacters of 512, set on a prefab, still reads 512 on the copy that
 * Object.Instantiate makes.
 */
using UnityEngine;
using Xunit;

public class FontTests
{
	[Fact]
	public void AFontsCharacterCountIsKeptWhenTheAssetIsCopied ()
	{
		Host.Reset ();
		GameObject prefab = Scenes.Prefab ("Font", null);
		prefab.AddComponent<tk2dFont> ().numCharacters = 512;
		GameObject copy = Object.Instantiate (prefab) as GameObject;
		Assert.Equal (512, copy.GetComponent<tk2dFont> ().numCharacters);
	}
}
