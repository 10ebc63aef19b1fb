using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;

using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.Core
{
    /// <summary>
    /// Flat settings, read from and written to a SimulationServer element of add key/value nodes.
    /// </summary>
    public class SimulationSettings : IXmlConvertible
    {
        private bool simulatorMode;
        private InitialValue initialValue;
        private int maxValue;
        private int notificationAdjust;
        private MultiConfigService configService;
        public SimulationSettings()
        {
            // The config service must be registered before construction, because every setter
            // below uses it.
            configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }

        /// <summary>
        /// Gets or sets the initial value scheme of the simulated tags.
        /// </summary>
        [Persistable(true, XML = "InitialValue", Registry = "", DefaultValue = InitialValue.Random)] 
        public InitialValue InitialValue
        {
            get
            {
                return initialValue;
            }
            set
            {
                // Equal values return early, so reassigning an unchanged value does not mark the
                // configuration as changed.
                if (initialValue == value)
                { return; }
                initialValue = value;

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets the initial value scheme of the simulated tags as an int.
        /// </summary>
        [Browsable(false)]
        public int IntInitialValue
        {
            get
            {
                return (int)initialValue;
            }
            set
            {
                // This property has no Persistable attribute, so SetObjectProperties never sets
                // it, and this setter casts any int without a range check.
                if ((int)initialValue == value)
                { return; }
                initialValue = (InitialValue)value;

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets an int indicating the highest range of a tag.
        /// </summary>
        [Validator(Min = (float)0, Max = (float)32767)]
        [Persistable(true, XML = "MaxValue", Registry = "", DefaultValue = (int)100)] 
        public int MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                // Loaded values outside 0 to 32767 fall back to 100; for example, "40000" loads as
                // 100.
                if (maxValue == value)
                { return; }
                maxValue = value;

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets an int representing the delay in signals.
        /// </summary>
        [Validator(Min = (float)1, Max = (float)10)]
        [Persistable(true, XML = "NotificationAdjustFactor", Registry = "", DefaultValue = (int)1)] 
        public int NotificationAdjust
        {
            get
            {
                return notificationAdjust;
            }
            set
            {
                // Loaded values outside 1 to 10 fall back to 1; for example, "0" and "11" both
                // load as 1.
                if (notificationAdjust  == value)
                { return; }
                notificationAdjust = value;

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets a bool indicating whether the driver should be in simulator mode.
        /// </summary>
        [Persistable(true, XML = "SimulatorMode", Registry = "", DefaultValue = false)]
        public bool SimulatorMode
        {
            get
            {
                return simulatorMode;
            }
            set
            {
                if (simulatorMode == value)
                { return; }
                simulatorMode = value;

                configService.ConfigChanged = true;
            }
        }

        /// <summary>
        /// This function instantiates the object properties using the XmlElement.
        /// </summary>
        /// <param name="xElement">Xml Element to create the instance from.</param>
        /// <returns>An object instantiated with the properties.</returns>
        public object FromXmlElement(XmlElement xElement)
        {
            // Fields start at false and 0, so loading any other value goes through the setters and
            // marks the configuration as changed.
            NameValueCollection data = Utils.GetParsedBasicNodes(xElement);
            Utils.SetObjectProperties(this, data);

            return this;
        }

        /// <summary>
        /// Serializes the object instance to an XML Element.
        /// </summary>
        /// <returns>Instantiated XmlElement from object instance.</returns>
        public XmlElement ToXmlElement(XmlDocument xDoc)
        {
            XmlElement xElement = xDoc.CreateElement("SimulationServer");
            
            XmlElement smVal = (XmlElement)xElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            smVal.SetAttribute("key", "SimulatorMode");
            // Written as "True" or "False", which GetValidBool parses back.
            smVal.SetAttribute("value", this.SimulatorMode.ToString());

            XmlElement ivVal = (XmlElement)xElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            ivVal.SetAttribute("key", "InitialValue");
            // Written as a number because GetParsedBasicNodes range-checks InitialValue with
            // int.Parse; a member name there would throw.
            ivVal.SetAttribute("value", ((int)this.InitialValue).ToString());

            XmlElement mvVal = (XmlElement)xElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            mvVal.SetAttribute("key", "MaxValue");
            mvVal.SetAttribute("value", this.MaxValue.ToString());

            XmlElement navVal = (XmlElement)xElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            navVal.SetAttribute("key", "NotificationAdjustFactor");
            navVal.SetAttribute("value", this.NotificationAdjust.ToString());

            return xElement;
        }
    }
}
