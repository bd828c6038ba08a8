/*
 * Exposes embedded images and icons as typed static properties and provides a synchronized
 * application-settings singleton. Every resource property looks up its entry by name through one
 * shared ResourceManager, created lazily on first access. Each lookup passes the optional Culture
 * value so that localized variants can be chosen. Settings.Default returns one wrapped instance
 * created when the class initializes.
 */
namespace PxClusterMgtConsole
{
    namespace Properties
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal class Resources
        {
            /// <summary>
            /// Cached manager. It is null until the first read of ResourceManager builds it, and
            /// every property below goes through that read.
            /// </summary>
            private static global::System.Resources.ResourceManager resourceMan;

            /// <summary>
            /// Null by default, in which case lookups resolve against the current UI culture.
            /// </summary>
            private static global::System.Globalization.CultureInfo resourceCulture;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(
                "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal Resources()
            {
            }

            /// <summary>
            /// Builds the manager over this assembly's embedded resources, using a base name from
            /// the string table, and reuses it on every later call.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(
                global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager
            {
                get
                {
                    // No lock guards this check, so concurrent first reads may each construct a
                    // manager, and the last assignment wins.
                    if ((resourceMan == null))
                    {
                        // Built in a local and then stored, so the field only ever receives a
                        // fully constructed manager.
                        global::System.Resources.ResourceManager temp =
                            new global::System.Resources.ResourceManager(
                                EncodedStringTable.GetStringByIndex(16763), typeof(Resources).Assembly);
                        resourceMan = temp;
                    }

                    return resourceMan;
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(
                global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture
            {
                get { return resourceCulture; }
                set { resourceCulture = value; }
            }

            /// <summary>
            /// Every image property follows one pattern: GetObject by name and culture, then a
            /// cast. A missing name yields null, which the cast passes through. An entry of another
            /// type makes the cast throw InvalidCastException.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource01
            {
                get
                {
                    // When resourceCulture is null, ResourceManager falls back to the current UI
                    // culture and then to the neutral resources.
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16716), resourceCulture)));
                }
            }

            /// <summary>
            /// Independent of the other properties; reading any one of them first triggers creation
            /// of the shared manager.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource02
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16704), resourceCulture)));
                }
            }

            /// <summary>
            /// Icon properties differ from the bitmap ones only in the cast target. An entry stored
            /// as a bitmap under this name would make this cast throw.
            /// </summary>
            internal static global::System.Drawing.Icon IconResource01
            {
                get
                {
                    return ((global::System.Drawing.Icon)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16692), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource03
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16680), resourceCulture)));
                }
            }

            /// <summary>
            /// Its lookup key is the same string-table entry that the share dialog uses as the
            /// browse button's Name, and the dialog assigns this image to that button during its
            /// setup.
            /// </summary>
            internal static global::System.Drawing.Bitmap BrowseButtonImage
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(22792), resourceCulture)));
                }
            }

            /// <summary>
            /// Each read performs a fresh lookup; this class keeps no per-property cache, so
            /// callers that need the image repeatedly can hold the returned object.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource04
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(23295), resourceCulture)));
                }
            }

            /// <summary>
            /// Same pattern as the first icon property. A null result must be handled before it is
            /// assigned to a form or window icon.
            /// </summary>
            internal static global::System.Drawing.Icon IconResource02
            {
                get
                {
                    return ((global::System.Drawing.Icon)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16678), resourceCulture)));
                }
            }

            /// <summary>
            /// Like every other property here, the result depends on the Culture value in effect at
            /// the moment of the call.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource05
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16670), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource06
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16656), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource07
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16655), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource08
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16645), resourceCulture)));
                }
            }

            /// <summary>
            /// Keys for the properties in this class come from distinct string-table entries.
            /// Renaming an embedded resource requires the matching entry to change too, or the
            /// getter returns null.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource09
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16636), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource10
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16625), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource11
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16614), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource12
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16602), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource13
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16590), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource14
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16587), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource15
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16583), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource16
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16575), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource17
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16567), resourceCulture)));
                }
            }

            /// <summary>
            /// No property validates the bitmap's size or format; callers receive whatever image
            /// the resource holds.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource18
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16553), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource19
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16547), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource20
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16538), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Bitmap BitmapResource21
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16530), resourceCulture)));
                }
            }

            /// <summary>
            /// The last three icon properties share the icon cast; a type mismatch surfaces only
            /// when the property is read, not at startup.
            /// </summary>
            internal static global::System.Drawing.Icon IconResource03
            {
                get
                {
                    return ((global::System.Drawing.Icon)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16523), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Icon IconResource04
            {
                get
                {
                    return ((global::System.Drawing.Icon)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16514), resourceCulture)));
                }
            }

            internal static global::System.Drawing.Icon IconResource05
            {
                get
                {
                    return ((global::System.Drawing.Icon)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16504), resourceCulture)));
                }
            }

            /// <summary>
            /// Last resource accessor. Adding another entry means following the same get, GetObject
            /// and cast pattern so that it shares the lazy manager.
            /// </summary>
            internal static global::System.Drawing.Bitmap BitmapResource22
            {
                get
                {
                    return ((global::System.Drawing.Bitmap)(
                        ResourceManager.GetObject(EncodedStringTable.GetStringByIndex(16501), resourceCulture)));
                }
            }
        }
    }

    namespace Properties
    {
        /// <summary>
        /// Declares no settings properties of its own and only supplies the shared instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute(
            "Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
        internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
        {
            /// <summary>
            /// Synchronized wraps the instance so its property access is serialized across threads.
            /// The instance is created once by the static field initializer.
            /// </summary>
            private static Settings defaultInstance =
                ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(
                    new Settings())));

            /// <summary>
            /// Returns the same instance on every call.
            /// </summary>
            public static Settings Default
            {
                get { return defaultInstance; }
            }
        }
    }
}
