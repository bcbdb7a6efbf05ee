/*
 * A menu strip that takes part in the serializer. It hands the common tool strip state to the
 * serializer's tool strip routines and adds CanOverflow as its only attribute of its own. When
 * asked for ITypeDiscoveryService, it answers with a nested service that offers
 * ToolStripControlHost as the only item type. The Designer attribute attaches the root designer.
 * EventManager only holds a value assigned from outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DRAVOVIK.Controls.Designers;
using DRAVOVIK.Serializer;

namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolboxBitmapAttribute(typeof(MenuStrip))]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.MenuStrip)]
    [Designer(typeof(DRAVOVIKRootDesigner), typeof(IRootDesigner))]
    public class DRAVOVIKMenueStrip
    : MenuStrip
    , ISerializableCtrl
    {
        // Data
        private DRAVOVIK.Serializer.ISerializableEventManager eventmanager;

        // Methods
        public DRAVOVIKMenueStrip() : base()
        {
        }
        /// <summary>
        /// The common tool strip state is restored first. CanOverflow is applied only if that step
        /// succeeded and the key is present.
        /// </summary>
        public bool Deserialize(Deserializer Data)
        {
            CtrlDeserializer cd = Data as CtrlDeserializer;
            bool b = cd.deserializeToolStrip();
            if (b)
            {
                if (cd.existsAttribut("CanOverflow"))
                {
                    this.CanOverflow = cd.getBool("CanOverflow");
                }
            }
            return b;
        }
        /// <summary>
        /// Every request for ITypeDiscoveryService returns a new nested discovery service; all
        /// other services go to the base implementation.
        /// </summary>
        protected  override object GetService(Type service)
        {
            if (service == typeof(ITypeDiscoveryService))
		        return new ToolStripTestDiscoveryService();
	        
	        return base.GetService(service);
        }
        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {
            CtrlSerializer cs = Data as CtrlSerializer;
            // A new default menu strip is the reference. serializeToolStrip uses it for the common
            // state, and below it decides whether CanOverflow differs and needs writing.
            DRAVOVIKMenueStrip def = new DRAVOVIKMenueStrip();
            // If the common step fails, CanOverflow is not written and the method returns false.
            bool b = cs.serializeToolStrip(def);
            if (b)
            {
                if (!def.CanOverflow.Equals(this.CanOverflow))
                {
                    cs.addAttribut("CanOverflow", this.CanOverflow);
                }
            }
            return b;
        }
        public string ClassName
        {
            get
            {
                return "DRAVOVIKMenueStrip";
            }
        }
        public ISerializableEventManager EventManager 
        {
            get
            {
                return this.eventmanager;
            }
            set
            {
                this.eventmanager = value;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(String))]
	    [Description("Name des Steuerelementes.")]
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        #region ITypeDiscoveryService
        /// <summary>
        /// For ToolStripItem, GetTypes returns a single-element array with ToolStripControlHost;
        /// for any other base type it returns an empty array. excludeGlobalTypes is ignored.
        /// </summary>
        private class ToolStripTestDiscoveryService : ITypeDiscoveryService
        {
	        public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
	        {
		        if (baseType == typeof(ToolStripItem))
			        return new Type[] { typeof(ToolStripControlHost) };
		        
		        return new Type[] { };
	        }
        }
        #endregion
    }
}
