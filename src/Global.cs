/*
 * Process-wide static settings read by other classes. UseAssetBundle defaults to false, which
 * makes AssetBundleController skip every download, and UseAssetBundleCache defaults to true.
 */
using UnityEngine;

public class Global
{
		private static SystemLanguage m_systemLanguage;
		private static bool m_useAssetBundle = false;
		private static bool m_useAssetBundleCache = true;

		public static SystemLanguage Language {
				get {
						return m_systemLanguage;
				}

				set {
						m_systemLanguage = value;
				}
		}

		public static bool UseAssetBundle {
				get {
						return m_useAssetBundle;
				}
				
				set {
						m_useAssetBundle = value;
				}
		}


		public static bool UseAssetBundleCache {
				get {
						return m_useAssetBundleCache;
				}
				
				set {
						m_useAssetBundleCache = value;
				}
		}
}
