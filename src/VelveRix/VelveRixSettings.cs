/*
 * Lazily loads a settings asset named VelveRixSettings from Resources and exposes its logging flag
 * statically. If no such asset is found, it creates an in-memory instance instead. A fresh
 * instance starts with logging on. DirtyEditor and Clear have empty bodies, so SettingsChanged
 * does nothing and setting Logging only changes the field.
 */
using UnityEngine;

namespace VelveRix
{
    public class VelveRixSettings : ScriptableObject
    {
		const string DordevelSettingsAssetName = "VelveRixSettings";
        const string DordevelSettingsPath = "DordevelSDK/SDK/Resources";
        const string DordevelSettingsAssetExtension = ".asset";

        private static VelveRixSettings instance;

        /// <summary>
        /// Private and without a serialization attribute, so Unity does not store it in the asset;
        /// every instance starts with it set to true.
        /// </summary>
        private bool logging = true;

        public static void SettingsChanged()
        {
            DirtyEditor();
        }

        public static bool Logging
        {
            get
            {
                return Instance.logging;
            }

            set
            {
                // Writes and marks the editor dirty only when the value actually changes.
                if (Instance.logging != value)
                {
                    Instance.logging = value;
                    DirtyEditor();
                }
            }
        }

        private static VelveRixSettings Instance
        {
            get
            {
                if (instance == null)
                {
					// The `as` cast yields null when the asset is missing or of another type,
					// which falls through to CreateInstance.
					instance = Resources.Load(DordevelSettingsAssetName) as VelveRixSettings;

                    if (instance == null)
                    {
                        instance = CreateInstance<VelveRixSettings>();
                    }
                }

                return instance;
            }
        }

        private static void DirtyEditor()
        {
        }

        public void Clear()
        {
        }
    }
}
