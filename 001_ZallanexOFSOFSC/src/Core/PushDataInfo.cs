/*
 * Holds the push-data settings owned by a DeviceCommunicationInfo parent: service support, initial
 * value, base address, size, stamp option and quality check rate. Each setting carries attributes
 * for its display, validation and persistence. Every setter marks the shared configuration service
 * as changed, and ServiceSupport and InitialValue keep each other consistent, so assigning one can
 * rewrite the other. ToXmlElement writes each setting as a key/value child of a "PushData"
 * element, FromXmlElement passes parsed key/value pairs to Utils.SetObjectProperties, and Clone
 * copies the settings through the same setters.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.Core
{
    [Serializable, TypeConverter(typeof(PushDataTypeConverter))]
    public class PushDataInfo : IXmlConvertible, ICloneable
    {
        private bool serviceSupport;
        public event EventHandler ServiceSupportChanged;
        /// <summary>
        /// A new instance starts with serviceSupport false but initialValue Zero; the two only
        /// become consistent once one of their setters runs.
        /// </summary>
        private PushDataInitialValue initialValue = PushDataInitialValue.Zero;
        private long baseAddress = 0;
        private int size = 0;
        private bool stampOption;
        private int qualityCheckRate = 0;
        private DeviceCommunicationInfo parent = null;
        /// <summary>
        /// The setters write ConfigChanged on this service without a null check, so the service has
        /// to be available whenever a property is assigned.
        /// </summary>
        private MultiConfigService configService;

        public PushDataInfo()
        {
            configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }

        public PushDataInfo(DeviceCommunicationInfo parent)
            : this()
        {
            this.parent = parent;
        }

        /// <summary>
        /// Neither persisted nor shown, and Clone does not copy it, so a clone has no parent.
        /// </summary>
        [Browsable(false), Persistable(false)]
        public DeviceCommunicationInfo Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        [Persistable(true, XML = "ServiceSupport", Registry = "", DefaultValue = true), LocalizedProperty(Name = "Display.ServiceSupport", Description = "Display.ServiceSupport.Desc"), TypeConverter(typeof(NullPropertyConverter)), Browsable(true)]
        public bool ServiceSupport
        {
            get { return serviceSupport; }
            // There is no equality check here, so every assignment, even of the same value, raises
            // ServiceSupportChanged and marks the configuration changed. Turning support off
            // forces InitialValue to None. Turning it on keeps ReadFromDevice but resets None or
            // any other value to Zero.
            set
            {
                serviceSupport = value;

                if (!value)
                {
                    initialValue = PushDataInitialValue.None;
                }
                else if (initialValue != PushDataInitialValue.ReadFromDevice)
                {
                    initialValue = PushDataInitialValue.Zero;
                }
                if (ServiceSupportChanged != null)
                {
                    ServiceSupportChanged(this, EventArgs.Empty);
                }
                configService.ConfigChanged = true;
            }
        }

        [Persistable(true, XML = "Initialvalue", Registry = "", DefaultValue = PushDataInitialValue.Zero), LocalizedProperty(Name = "Display.InitialValue", Description = "Display.InitialValue.Desc"), Browsable(true)]
        public PushDataInitialValue InitialValue
        {
            get { return initialValue; }
            set
            {
                if (initialValue == value)
                {
                    return;
                }

                initialValue = value;

                // The field is written directly, so changing InitialValue flips service support
                // without raising ServiceSupportChanged.
                if (initialValue == PushDataInitialValue.None)
                {
                    serviceSupport = false;
                }
                else
                {
                    serviceSupport = true;
                }

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// The attribute caps the accepted range at Int32.MaxValue even though the field is a long.
        /// </summary>
        [Validator(Min = 0, Max = Int32.MaxValue, ErrorMessage = "Data out of Range !!"), Persistable(true, XML = "BaseAddress", Registry = "", DefaultValue = 0), TypeConverter(typeof(DataValidator)), Browsable(true), LocalizedProperty(Name = "Display.BaseAddress", Description = "Display.BaseAddress.Desc")]
        public long BaseAddress
        {
            get { return baseAddress; }
            set
            {
                if (baseAddress == value)
                {
                    return;
                }
                baseAddress = value;
                configService.ConfigChanged = true;
            }
        }
        [LocalizedProperty(Name = "Display.Size", Description = "Display.Size.Desc"), Persistable(true, XML = "Size", Registry = "", DefaultValue = 0), Validator(Min = 0, Max = Int16.MaxValue, ErrorMessage = "Data out of Range !!"), TypeConverter(typeof(DataValidator)), Browsable(true)]
        public int Size
        {
            get { return size; }
            set
            {
                if (size == value)
                {
                    return;
                }
                size = value;
                configService.ConfigChanged = true;
            }
        }

        [LocalizedProperty(Name = "Display.StampOption", Description = "Display.StampOption.Desc"), Persistable(true, XML = "StampOption", Registry = "", DefaultValue = true), Browsable(true)]
        public bool StampOption
        {
            get { return stampOption; }
            set
            {
                if (stampOption == value)
                {
                    return;
                }
                stampOption = value;
                configService.ConfigChanged = true;
            }
        }

        [Validator(Min = 0, Max = Int16.MaxValue, ErrorMessage = "Data out of Range !!"), Persistable(true, XML = "QualityCheckRate", Registry = "", DefaultValue = 0), TypeConverter(typeof(DataValidator)), LocalizedProperty(Name = "Display.QualityCheckRate", Description = "Display.QualityCheckRate.Desc"), Browsable(true)]
        public int QualityCheckRate
        {
            get { return qualityCheckRate; }
            set
            {
                if (qualityCheckRate == value)
                {
                    return;
                }
                qualityCheckRate = value;
                configService.ConfigChanged = true;
            }
        }

        #region IXmlConvertible Members

        public Object FromXmlElement(XmlElement xElement)
        {
            // Reads the key/value child nodes into a collection and lets Utils apply them to this
            // object, returning the same instance rather than a new one.
            NameValueCollection nvc = Utils.GetParsedBasicNodes(xElement);
            Utils.SetObjectProperties(this, nvc);
            return this;
        }

        public XmlElement ToXmlElement(XmlDocument xDoc)
        {
            XmlElement mainElement = xDoc.CreateElement("PushData");

            XmlElement supportEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            supportEl.SetAttribute("key", "ServiceSupport");
            supportEl.SetAttribute("value", ServiceSupport.ToString());

            XmlElement pushDataEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            pushDataEl.SetAttribute("key", "InitialValue");
            // InitialValue is written as its integer enum value rather than its name; the other
            // settings are written as their ToString text.
            pushDataEl.SetAttribute("value", ((int)InitialValue).ToString());

            XmlElement baseAdrEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            baseAdrEl.SetAttribute("key", "BaseAddress");
            baseAdrEl.SetAttribute("value", BaseAddress.ToString());

            XmlElement sizeEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            sizeEl.SetAttribute("key", "Size");
            sizeEl.SetAttribute("value", Size.ToString());

            XmlElement stampOptionEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            stampOptionEl.SetAttribute("key", "StampOption");
            stampOptionEl.SetAttribute("value", StampOption.ToString());

            XmlElement qltyChkEl = (XmlElement)mainElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            qltyChkEl.SetAttribute("key", "QualityCheckRate");
            qltyChkEl.SetAttribute("value", QualityCheckRate.ToString());
            return mainElement;
        }

        /// <summary>
        /// Copies through the setters in an order that matters. ServiceSupport is set first and may
        /// reset the clone's initial value, then InitialValue restores the source value and
        /// realigns service support. For example, a source with support true and ReadFromDevice
        /// first becomes Zero in the clone, then ReadFromDevice again. The parent and event
        /// subscribers are not copied. Assignments that change a value, and every ServiceSupport
        /// assignment, mark the configuration changed.
        /// </summary>
        public object Clone()
        {
            PushDataInfo xInfo = new PushDataInfo();
            xInfo.BaseAddress = this.BaseAddress;
            xInfo.ServiceSupport = this.ServiceSupport;
            xInfo.InitialValue = this.InitialValue;
            xInfo.QualityCheckRate = this.QualityCheckRate;
            xInfo.Size = this.Size;
            xInfo.StampOption = this.StampOption;
            return xInfo;
        }
        #endregion

        /// <summary>
        /// Keeps the default identity-based hash, so two instances with equal settings generally
        /// hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


    }
}
