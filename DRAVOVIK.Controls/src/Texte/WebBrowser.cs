/*
 * Extends the Windows Forms web browser with saving and restoring of its navigation and input
 * settings through the DRAVOVIK serializer. Serialize writes every boolean flag each time and adds
 * DocumentText and Url when they are not null. Deserialize applies whatever attributes are
 * present, handling a stored page text together with the blank Url that goes with it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.Texte {
    [ToolboxBitmap(typeof(System.Windows.Forms.WebBrowser))]
    public class WebBrowser : System.Windows.Forms.WebBrowser, ISerializableCtrl {

        #region globel

        /// <summary>
        /// Returns false without touching anything when Data is not a CtrlDeserializer. Otherwise
        /// it returns deserializeDefaultAttribute's result, but applies the stored attributes
        /// whatever that result is.
        /// </summary>
        public bool Deserialize(DRAVOVIK.Serializer.Deserializer Data) {
            bool ret = false;
            CtrlDeserializer csd = Data as CtrlDeserializer;
            if (csd != null) {
                ret = csd.deserializeDefaultAttribute();
                if (csd.existsAttribut("AllowNavigation")) {
				    AllowNavigation = csd.getBool("AllowNavigation");
                }
			    if (csd.existsAttribut("AllowWebBrowserDrop")) {
				    AllowWebBrowserDrop = csd.getBool("AllowWebBrowserDrop");
                }
			    if (csd.existsAttribut("DocumentText")) {
				    // DocumentText is applied before Url, so when both are stored, the navigation
				    // to Url runs last, unless Url is the blank page that carries this text.
				    DocumentText = csd.getString("DocumentText");
                }
			    if (csd.existsAttribut("IsWebBrowserContextMenuEnabled")) {
				    IsWebBrowserContextMenuEnabled = csd.getBool("IsWebBrowserContextMenuEnabled");
                }
			    if (csd.existsAttribut("ScriptErrorsSuppressed")) {
				    ScriptErrorsSuppressed = csd.getBool("ScriptErrorsSuppressed");
                }
			    if (csd.existsAttribut("ScrollBarsEnabled")) {
				    ScrollBarsEnabled = csd.getBool("ScrollBarsEnabled");
                }
			    // A stored Url other than "about:blank" is always navigated to, as is
			    // "about:blank" when no DocumentText was stored. new Uri throws on a relative or
			    // malformed string.
			    if (csd.existsAttribut("Url") && !(csd.existsAttribut("DocumentText") && csd.getString("Url") == "about:blank")) {
				    Url = new System.Uri(csd.getString("Url"));
                }
			    if (csd.existsAttribut("WebBrowserShortcutsEnabled")) {
				    WebBrowserShortcutsEnabled = csd.getBool("WebBrowserShortcutsEnabled");
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns false and writes nothing when Data is not a CtrlSerializer. The boolean flags
        /// are written without comparing them to defaults, so every saved browser carries all of
        /// them.
        /// </summary>
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data) {
            bool ret = false;
            CtrlSerializer csd = Data as CtrlSerializer;
            if (csd != null) {
                ret = csd.serializeDefaultAttribute();
                csd.addAttribut("AllowNavigation", AllowNavigation);
                csd.addAttribut("AllowWebBrowserDrop", AllowWebBrowserDrop);
                if (DocumentText != null) {
 				    csd.addAttribut("DocumentText", DocumentText);
                }
			    csd.addAttribut("IsWebBrowserContextMenuEnabled", IsWebBrowserContextMenuEnabled);
			    csd.addAttribut("ScriptErrorsSuppressed", ScriptErrorsSuppressed);
			    csd.addAttribut("ScrollBarsEnabled", ScrollBarsEnabled);
			    if (Url != null) {
                    // OriginalString keeps the address exactly as it was given, so Deserialize
                    // gets back the same text, including "about:blank" when the page came from
                    // DocumentText.
                    csd.addAttribut("Url", Url.OriginalString);
                }
			    csd.addAttribut("WebBrowserShortcutsEnabled", WebBrowserShortcutsEnabled);
            }
            return ret;
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(typeof(string))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Name des Steuerelementes.")]
        public new string Name {
            get {
                return base.Name;
            }
            set {
                base.Name = value;
            }
        }

        /// <summary>
        /// Holds whatever event manager is assigned from outside; this class only stores it and
        /// returns it.
        /// </summary>
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager = null;
        public DRAVOVIK.Serializer.ISerializableEventManager EventManager {
            get {
                return this.eventmanager;
            }
            set {
                this.eventmanager = value;
            }
        }

        public string ClassName {
            get {
                return "WebBrowser";
            }
        }
        #endregion globel
    }
}
