/*
 * Restores a DRAVOVIKButton's saved settings from a control deserializer, as the counterpart of
 * Serialize in the companion file. It loads the base control attributes through the deserializer
 * first. It then applies each button-specific attribute only when it is present under the same
 * name Serialize used. A missing attribute leaves its property at the current value, which matches
 * Serialize omitting values equal to those of a freshly constructed button.
 */
using System;
using System.Drawing.Design;
using DRAVOVIK.Serializer;

namespace GaltaVan
{
    public partial class DRAVOVIKButton : DRAVOVIK.Serializer.ITSTESerializable
    {
        #region ITSTESerializable Members

        #region Deserialize
        /// <summary>
        /// Lädt die speziellen Attrbuts des DRAVOVIKButton
        /// </summary>
        public virtual bool Deserialize(DRAVOVIK.Serializer.Deserializer Data)
        {
            // Starts true, so a deserializer of any other type is ignored and still reported as
            // success.
            bool rtValue = true;
            if (Data is DRAVOVIK.Serializer.CtrlDeserializer)
            {
                DRAVOVIK.Serializer.CtrlDeserializer deSerializerObjekt = (DRAVOVIK.Serializer.CtrlDeserializer)Data;
                // The returned value comes only from deserializeDefaultAttribute; reading the
                // special attributes below does not change it.
                if (!(deSerializerObjekt == null))
                {
                    // Aufruf des Deserializers des Basisobjektes
                    rtValue = deSerializerObjekt.deserializeDefaultAttribute();
                    //
                    // spezielle Attribute deserialisieren
                    //
                    if (deSerializerObjekt.existsAttribut("ActionImage"))
                    {
                        // Images exist only when Serialize found them non-null, so an absent key
                        // keeps whatever image the button already has.
                        this.ActionImage = deSerializerObjekt.getImage("ActionImage");
                    }
                    if (deSerializerObjekt.existsAttribut("BorderStyle"))
                    {
                        // BorderStyle, ImageAppearance and PrimärElement are stored as plain
                        // integers and cast back to their enum types here; the cast also accepts
                        // an integer that matches no enum member.
                        this.BorderStyle = (GaltaVan.BorderStates)deSerializerObjekt.getInt("BorderStyle");
                    }
                    if (deSerializerObjekt.existsAttribut("Direction"))
                    {
                        // Direction is written as its own DockStyle value and read back with the
                        // matching getDockStyle accessor.
                        this.Direction = deSerializerObjekt.getDockStyle("Direction");
                    }
                    if (deSerializerObjekt.existsAttribut("EnableClick"))
                    {
                        this.EnableClick = deSerializerObjekt.getBool("EnableClick");
                    }
                    if (deSerializerObjekt.existsAttribut("EnableEnabled"))
                    {
                        this.EnableEnabled = deSerializerObjekt.getBool("EnableEnabled");
                    }
                    if (deSerializerObjekt.existsAttribut("EnableHover"))
                    {
                        this.EnableHover = deSerializerObjekt.getBool("EnableHover");
                    }
                    if (deSerializerObjekt.existsAttribut("Image"))
                    {
                        this.Image = deSerializerObjekt.getImage("Image");
                    }
                    if (deSerializerObjekt.existsAttribut("ImagePosition"))
                    {
                        // ImagePosition and TextPosition are compared as integers when saving but
                        // are stored and read as ContentAlignment values.
                        this.ImagePosition = deSerializerObjekt.getContentAlignment("ImagePosition");
                    }
                    if (deSerializerObjekt.existsAttribut("ImageAppearance"))
                    {
                        this.ImageAppearance = (GaltaVan.ImageAppearanceStates)deSerializerObjekt.getInt("ImageAppearance");
                    }
                    if (deSerializerObjekt.existsAttribut("NotificationColor"))
                    {
                        this.NotificationColor = deSerializerObjekt.getColor("NotificationColor");
                    }
                    // Base.ResizeRedraw statt ResizeRedrawintern
                    if (deSerializerObjekt.existsAttribut("ResizeRedraw"))
                    {
                        this.ResizeRedraw = deSerializerObjekt.getBool("ResizeRedraw");
                    }
                    if (deSerializerObjekt.existsAttribut("PrimärElement"))
                    {
                        this.PrimärElement = (GaltaVan.PrimärElementStates)deSerializerObjekt.getInt("PrimärElement");
                    }
                    if (deSerializerObjekt.existsAttribut("RollOverImage"))
                    {
                        this.RollOverImage = deSerializerObjekt.getImage("RollOverImage");
                    }
                    if (deSerializerObjekt.existsAttribut("TextPosition"))
                    {
                        this.TextPosition = deSerializerObjekt.getContentAlignment("TextPosition");
                    }
                }
            }
            return rtValue;
        }
        #endregion

        #endregion
    }
}
