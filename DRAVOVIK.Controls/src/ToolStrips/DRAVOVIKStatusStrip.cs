/*
 * A StatusStrip that takes part in the DRAVOVIK save and load scheme and supplies its own type
 * discovery service. Serialize writes the common tool strip data, then stores CanOverflow and
 * SizingGrip only where they differ from a newly built strip. Deserialize reads the common data
 * and sets each of those two properties only if its attribute exists, so an omitted attribute
 * leaves the constructor default in place. GetService hands out a discovery service that offers
 * ToolStripControlHost as the only item type.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;

using DRAVOVIK.Serializer;
using System.Collections.Generic;


namespace DRAVOVIK.Controls.ToolStrips
{
    [ToolboxBitmap(typeof(StatusStrip))]
    public class DRAVOVIKStatusStrip : StatusStrip, DRAVOVIK.Serializer.ISerializableCtrl
    {
        #region "Custom Members"
        private ISerializableEventManager eventmanager;

        #endregion

        #region "Custom Methods"

        public DRAVOVIKStatusStrip()
            : base()
        {

        }

        public DRAVOVIKStatusStrip(ToolStripItem item)
            : base()
        {
        }

        /// <summary>
        /// Both extra properties are read only when deserializeToolStrip succeeded; for example, a
        /// saved SizingGrip=false is applied, while data without SizingGrip keeps the StatusStrip
        /// default of true.
        /// </summary>
        public bool Deserialize(Deserializer Data)
        {

            CtrlDeserializer CtrlData = Data as CtrlDeserializer;
            bool retVal = CtrlData.deserializeToolStrip();
            if (retVal)
            {
                if ((CtrlData as Deserializer).existsAttribut("CanOverflow"))
                    CanOverflow = (CtrlData as DRAVOVIKSerializableDeserializer).getBool("CanOverflow");
                if ((CtrlData as Deserializer).existsAttribut("SizingGrip"))
                    SizingGrip = (CtrlData as DRAVOVIKSerializableDeserializer).getBool("SizingGrip");
            }
            return retVal;
        }


        /// <summary>
        /// Answers each ITypeDiscoveryService request with a fresh nested service; every other
        /// service comes from the base implementation.
        /// </summary>
        protected override object GetService(Type service)
        {
            if (service == typeof(ITypeDiscoveryService))
                return new ToolStripTestDiscoveryService();
            return base.GetService(service);
        }

        public bool Serialize(DRAVOVIK.Serializer.Serializer Data)
        {

            CtrlSerializer CtrlData = Data as CtrlSerializer;
            // A default-constructed strip serves as the reference, so only changed values are
            // written; it is also passed to serializeToolStrip.
            DRAVOVIKStatusStrip comp = new DRAVOVIKStatusStrip();
            bool retVal = CtrlData.serializeToolStrip(comp);
            if (retVal)
            {
                // With the StatusStrip defaults of CanOverflow false and SizingGrip true, a strip
                // whose sizing grip is turned off writes only SizingGrip=false here.
                if (comp.CanOverflow.Equals(CanOverflow) == false)
                    CtrlData.addAttribut("CanOverflow", CanOverflow);
                if (comp.SizingGrip.Equals(SizingGrip) == false)
                    CtrlData.addAttribut("SizingGrip", SizingGrip);
            }
            return retVal;
        }

        #endregion

        #region "Custom Properties"
 
        public string ClassName
        {
            get
            {
                return "DRAVOVIKStatusStrip";
            }
        }

        public ISerializableEventManager EventManager
        {
            get
            {
                return eventmanager;
            }

            set
            {
                eventmanager = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so this Name is reachable only through
        /// ISerializableComponent; it forwards to Control.Name.
        /// </summary>
        string ISerializableComponent.Name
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

        #endregion

        #region "Classes"

        class ToolStripTestDiscoveryService : ITypeDiscoveryService
        {
            #region ITypeDiscoveryService Members

            /// <summary>
            /// Returns a one-element array holding ToolStripControlHost only when baseType is
            /// exactly ToolStripItem, and an empty array for any other base type;
            /// excludeGlobalTypes does not change the result.
            /// </summary>
            public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
            {
                if (baseType == typeof(ToolStripItem))
                    return new Type[] { typeof(ToolStripControlHost) };
                return new Type[0];
            }

            #endregion
        }
        #endregion
    }
}
