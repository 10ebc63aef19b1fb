/*
 * Holds the event time-stamping settings of a device: a service-support flag, a cap on pending PLC
 * events and three polling rates. The parameterless constructor fetches a MultiConfigService from
 * ServiceManager, and the setters of the five persisted properties set its ConfigChanged flag, so
 * that service must be registered before any instance is built. ToXmlElement writes each setting
 * as a key/value child of a SourceEventTimeStamping element. FromXmlElement hands an element's
 * parsed nodes to Utils.SetObjectProperties. Clone copies the five settings into a new instance
 * that has no Parent.
 */
using System;
using System.ComponentModel;
using System.Xml;

using System.Collections.Specialized;

using Zallanex.OFS.OFSC.Core.CustomAttributes;

using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services;

namespace Zallanex.OFS.OFSC.Core
{
    [Serializable]
    public class TimeStampedEvents : LocalizedObject, IXmlConvertible, ICloneable
    {
        #region variable
        bool serviceSupport;
        /// <summary>
        /// Raised by the ServiceSupport setter on every assignment, even one that leaves the value
        /// unchanged.
        /// </summary>
        public event EventHandler ServiceSupportChanged;
        /// <summary>
        /// Marked Persistable(false) through Parent and not copied by Clone; it is set only by the
        /// one-argument constructor or the Parent setter.
        /// </summary>
        private DeviceCommunicationInfo parent;
        MultiConfigService configService;

        /// <summary>
        /// Changing this, through the field or the property, leaves ConfigChanged alone, and
        /// ToXmlElement does not write it.
        /// </summary>
        public bool eventsDisabled = false;
        public bool EventsDisabled
        {
            get { return eventsDisabled; }
            set { eventsDisabled = value; }
        }
        #endregion
        /// <summary>
        /// These starting values equal the DefaultValue of each property's Persistable attribute: 4
        /// and 1000.
        /// </summary>
        private int pLCEventMaxPending = 4;
        private int pollingRate = 1000;
        private int bMXCRAPollingrate = 1000;
        private int bMXERTPollingrate = 1000;
        public TimeStampedEvents()
        {
            // The cast throws if the registered IConfigService is another type; if nothing is
            // registered, configService stays null and the first persisted setter call fails.
            configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }
        /// <param name="parent"></param>
        public TimeStampedEvents(DeviceCommunicationInfo parent) : this()
        {
            // Chaining to this() makes the config service lookup run before the parent is stored.
            this.parent = parent;
        }
    
        #region properties

        [Persistable(false)]
        public DeviceCommunicationInfo Parent
        {
            get { return parent; }
            set { parent = value; }
        }
 
        [Persistable(true, XML = "EventServiceSupport", Registry = "", DefaultValue = false)]
        [LocalizedProperty(Name = "Display.EventServiceSupport", Description = "Display.EventServiceSupport.Desc")]
        [Browsable(true)]
        public bool ServiceSupport
        {
            get { return serviceSupport; }
            set
            {
                serviceSupport = value;
                // The field is updated first, so handlers read the new value; unlike the other
                // setters, this one has no early return and always marks the configuration
                // changed.
                if (ServiceSupportChanged != null) { ServiceSupportChanged(this, EventArgs.Empty); }
                configService.ConfigChanged = true;
            }
        }
       
         [Persistable(true, XML = "PLCEventMaxPending", Registry = "", DefaultValue = 4)]
         [Validator(Min=1f, Max=4f, ErrorMessage = "Data out of Range !!")]
        [LocalizedProperty(Name = "Display.PLCEventMaxPending", Description = "Display.PLCEventMaxPending.Desc")]
        [Browsable(true)]
        public int PLCEventMaxPending
        {
            get
            {
                return pLCEventMaxPending;
            }
            set
            {
                // Assigning the current value returns early and leaves ConfigChanged as it was;
                // the 1–4 bounds appear only in the Validator attribute, with no check here.
                if (this.pLCEventMaxPending == value)
                    return;
                this.pLCEventMaxPending = value;
                configService.ConfigChanged = true;
            }
        }

        [Persistable(true, XML = "PLCEventPollingRate", Registry = "", DefaultValue = 1000)]
        [Validator(Min=0f, Max=4000f, ErrorMessage = "Data out of Range !!")]
        [LocalizedProperty(Name = "Display.PollingRate", Description = "Display.PollingRate.Desc")]
        [Browsable(true)]
        public int PollingRate
        {
            get
            {
                return pollingRate;
            }
            set
            {
                // The comparison uses the raw input, so assigning 200 while the rate is already
                // 1000 gets past this check and still sets ConfigChanged.
                if (this.pollingRate == value)
                    return;
                // Values from 1 to 249 are replaced by 1000, not clamped: 200 becomes 1000, while
                // 0, 250 and negatives are stored as given.
                if ((value > 0) && (value < 250))
                {
                    pollingRate = 1000;
                }
                else
                {
                    pollingRate = value;
                }
                configService.ConfigChanged = true;
            }
        }

        [Persistable(true, XML = "BMXCRAEventPollingRate", Registry = "", DefaultValue = 1000)]
        [Validator(Min=0f, Max=4000f, ErrorMessage = "Data out of Range !!")]
        [LocalizedProperty(Name = "Display.BMXCRAPollingrate", Description = "Display.BMXCRAPollingrate.Desc")]
        [Browsable(true)]
        public int BMXCRAPollingrate
        {
            get
            {
                return bMXCRAPollingrate;
            }
            set
            {
                if (this.bMXCRAPollingrate == value)
                    return;
                // Same substitution as PollingRate: 1–249 becomes 1000.
                if ((value > 0) && (value < 250))
                {
                    bMXCRAPollingrate = 1000;
                }
                else
                {
                    bMXCRAPollingrate = value;
                }
                configService.ConfigChanged = true;
            }
        }

        [Persistable(true, XML = "BMXERTEventPollingRate", Registry = "", DefaultValue = 1000)]
        [Validator(Min=0f, Max=4000f, ErrorMessage = "Data out of Range !!")]
        [LocalizedProperty(Name = "Display.BMXERTPollingrate", Description = "Display.BMXERTPollingrate.Desc")]
        [Browsable(true)]
        public int BMXERTPollingrate
        {
            get
            {
                return bMXERTPollingrate;
            }
            set
            {
                if (this.bMXERTPollingrate == value)
                    return;
                // Same substitution as PollingRate: 1–249 becomes 1000.
                if ((value > 0) && (value < 250))
                {
                    bMXERTPollingrate = 1000;
                }
                else
                {
                    bMXERTPollingrate = value;
                }
                configService.ConfigChanged = true;
            }
        }

        #endregion

        #region protected Methods
        /// <summary>
        /// Marks the configuration changed without touching any value.
        /// </summary>
        protected void OnPropertyChanged()
        {
            configService.ConfigChanged = true;
        }
        #endregion

        #region IXmlConvertible Members

        public object FromXmlElement(XmlElement xElement)
        {
            NameValueCollection basicNodes = Utils.GetParsedBasicNodes(xElement);
            Utils.SetObjectProperties(this, basicNodes);
            // Fills and returns this same instance rather than a new object.
            return this;
        }

        public XmlElement ToXmlElement(XmlDocument xDoc)
        {
            XmlElement root = xDoc.CreateElement("SourceEventTimeStamping");
           
            // Each child starts from Utils.GetDefaultXmlNode and gets key and value attributes;
            // the key strings repeat the XML names of the Persistable attributes.
            XmlElement timeStampEventService = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            timeStampEventService.SetAttribute("key", "EventServiceSupport");
            timeStampEventService.SetAttribute("value", this.ServiceSupport.ToString());

            XmlElement maxPendingEvents = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            maxPendingEvents.SetAttribute("key", "PLCEventMaxPending");
            maxPendingEvents.SetAttribute("value", this.PLCEventMaxPending.ToString());

            XmlElement pollingRate = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            pollingRate.SetAttribute("key", "PLCEventPollingRate");
            pollingRate.SetAttribute("value", this.PollingRate.ToString());

            XmlElement bMXCRApollingRate = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            bMXCRApollingRate.SetAttribute("key", "BMXCRAEventPollingRate");
            bMXCRApollingRate.SetAttribute("value", this.BMXCRAPollingrate.ToString());

            XmlElement bMXERTpollingRate = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            bMXERTpollingRate.SetAttribute("key", "BMXERTEventPollingRate");
            bMXERTpollingRate.SetAttribute("value", this.BMXERTPollingrate.ToString());

            return root;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The new instance gets its own service lookup, keeps Parent null and EventsDisabled
            // false.
            TimeStampedEvents timeStampedEvents = new TimeStampedEvents();
            // These two go through their setters, so the copy sets ConfigChanged: ServiceSupport
            // always does, and PLCEventMaxPending does whenever the value differs from 4.
            timeStampedEvents.ServiceSupport = this.ServiceSupport;
            timeStampedEvents.PLCEventMaxPending = this.PLCEventMaxPending;
            // The rates are written straight to the fields, skipping the 1–249 substitution and
            // ConfigChanged.
            timeStampedEvents.pollingRate = this.PollingRate;
            timeStampedEvents.bMXCRAPollingrate = this.BMXCRAPollingrate;
            timeStampedEvents.bMXERTPollingrate = this.BMXERTPollingrate;
            return timeStampedEvents;
        }

        #endregion
    }
}
