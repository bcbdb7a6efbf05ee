/*
 * Writes a DRAVOVIKButton's settings into a control serializer so that Deserialize in the
 * companion file can restore them. The base control attributes are written first. A freshly
 * constructed button then serves as the reference, and each button-specific property is added only
 * when its value differs from the reference's. Images are the exception and are written whenever
 * they are non-null. Each enum goes out either as an integer or as its own type, and the reading
 * side uses the matching accessor for each name.
 */
using System;
using System.Drawing.Design;
using DRAVOVIK.Serializer;

namespace GaltaVan
{
    public partial class DRAVOVIKButton :DRAVOVIK.Serializer.ITSTESerializable
    {
        #region ITSTESerializable Members
        #region Serialize

        /// <summary>
        /// Speichert die DRAVOVIKButton-spezifischen Attribute
        /// </summary>
        public virtual bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            // Starts false, so a serializer that is not a CtrlSerializer yields failure and writes
            // nothing.
            bool rtValue = false;
            if (Data is DRAVOVIK.Serializer.CtrlSerializer)
            {
                DRAVOVIK.Serializer.CtrlSerializer serializerObjekt = (DRAVOVIK.Serializer.CtrlSerializer)Data;
                // The result returned is that of serializeDefaultAttribute alone; the addAttribut
                // calls below do not affect it.
                if (!(serializerObjekt == null))
                {
                    //
                    // Aufruf des Serializers des Basisobjektes, um Basic-Attributes zu serialisieren
                    //
                    rtValue = serializerObjekt.serializeDefaultAttribute();
                    //
                    // spezielle Attribute serialisieren
                    //
                    DRAVOVIKButton defaultObject = new DRAVOVIKButton();
                    //ActionImage
                    if (!(this.ActionImage == null))
                    {
                        // Null images are skipped instead of being compared with the reference, so
                        // a button without an action image leaves the entry out entirely.
                        serializerObjekt.addAttribut("ActionImage", this.ActionImage);
                    }
                    //Borderstyle
                    if (!this.BorderStyle.Equals(defaultObject.BorderStyle))
                    {
                        // Example: if a button's BorderStyle equals the one a new button gets, no
                        // BorderStyle entry is written. On loading, existsAttribut then finds
                        // none, so the loaded button keeps its constructor value. Otherwise the
                        // enum goes out through Convert.ToInt32 and is read back with getInt.
                        serializerObjekt.addAttribut("BorderStyle", Convert.ToInt32(this.BorderStyle));
                    }
                    // Direction
                    if (!this.Direction.Equals(defaultObject.Direction))
                    {
                        serializerObjekt.addAttribut("Direction", this.Direction);
                    }
                    // EnableClick
                    if (!EnableClick.Equals(defaultObject.EnableClick))
                    {
                        serializerObjekt.addAttribut("EnableClick", this.EnableClick);
                    }
                    // EnableEnabled
                    if (!EnableEnabled.Equals(defaultObject.EnableEnabled))
                    {
                        serializerObjekt.addAttribut("EnableEnabled", this.EnableEnabled);
                    }
                    // EnableHover
                    if (!EnableHover.Equals(defaultObject.EnableHover))
                    {
                        serializerObjekt.addAttribut("EnableHover", this.EnableHover);
                    }
                    // Image
                    if (!(this.Image == null))
                    {
                        serializerObjekt.addAttribut("Image", this.Image);
                    }
                    // ImageAppearance
                    if (!((int)this.ImageAppearance == (int)defaultObject.ImageAppearance))
                    {
                        // ImageAppearance and PrimärElement are compared and written as int to
                        // match the getInt-and-cast on load.
                        serializerObjekt.addAttribut("ImageAppearance", (int)this.ImageAppearance);
                    }
                    // ImagePosition
                    if (!((int)this.ImagePosition == (int)defaultObject.ImagePosition))
                    {
                        // ImagePosition is compared as an int, but the ContentAlignment value
                        // itself is written, so that getContentAlignment can read it back.
                        serializerObjekt.addAttribut("ImagePosition", this.ImagePosition);
                    }
                    // NotificationColor
                    if (!this.NotificationColor.Equals(defaultObject.NotificationColor))
                    {
                        serializerObjekt.addAttribut("NotificationColor", this.NotificationColor);
                    }
                    // Base.ResizeRedraw statt ResizeRedrawintern
                    if (!ResizeRedraw.Equals(defaultObject.ResizeRedraw))
                    {
                        serializerObjekt.addAttribut("ResizeRedraw", ResizeRedraw);
                    }
                    // PrimärElement
                    if (!((int)PrimärElement == (int)defaultObject.PrimärElement))
                    {
                        serializerObjekt.addAttribut("PrimärElement", (int)PrimärElement);
                    }
                    // RollOverImage
                    if (!(this.RollOverImage == null))
                    {
                        serializerObjekt.addAttribut("RollOverImage", this.RollOverImage);
                    }
                    // TextPosition
                    if (!((int)this.TextPosition == (int)defaultObject.TextPosition))
                    {
                        // TextPosition follows the same pattern and is the last attribute written;
                        // the write order here differs from the read order, since loading looks
                        // each attribute up by name.
                        serializerObjekt.addAttribut("TextPosition", this.TextPosition);
                    }
                }
            }
            return rtValue;
        }
        #endregion
        #endregion
    }
}
