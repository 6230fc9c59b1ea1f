// Stand-in for the in-house ad system (IAS) that game.cs calls. A plain ad stand-in: it serves no ad,
// so LoadedAdTexture and LoadedAdInfo stay null and the menus draw the bundled default square.
using System;
using System.Collections;
using UnityEngine;

namespace FOG2.Enums {
	public enum AdSize { Medium }
}

public class IAS : MonoBehaviour {
	public Texture2D LoadedAdTexture;
	public AdInfo LoadedAdInfo;

	public IEnumerator GetAdvert(FOG2.Enums.AdSize size) {
		Console.WriteLine("IAS: " + size + " advert requested, none served");
		yield break;
	}

	public class AdInfo {
		public string AdUrl;
	}
}
