/*
 * Holds a device's communication tuning values (channel count, pending limit, frame and device
 * timeouts) plus separate default copies of the channel and pending values. A setter does nothing
 * when given the current value; otherwise it stores the value and sets the shared config service's
 * changed flag. The MaxChannel and MaxPending setters also raise their own events. When
 * eventsDisabled is true, neither the flag nor those events fire. ToXmlElement and Clone use the
 * live values, while ToXmlElement1 and Clone1 use the default copies for channel and pending.
 */
using System;
using System.Xml;
using System.IO.Ports;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services;
using System.Collections.Specialized;

namespace Zallanex.OFS.OFSC.Core
{
    [Serializable]
    public class AdjustmentInfo : LocalizedObject, IXmlConvertible, System.ICloneable
    {
        /// <summary>
        /// Default copy of the pending limit. It is written by MaxPendingDef and read by
        /// ToXmlElement1 and Clone1, never by MaxPending.
        /// </summary>
        int maxPendingdef=0;
        int maxPending = 0;
        public event EventHandler MaxPendingChanged;
        public event EventHandler MaxChannelChanged;
        /// <summary>
        /// Raises only when a handler is attached and events are not disabled; the config-changed
        /// flag is set whenever events are not disabled, with or without a subscriber.
        /// </summary>
        public virtual void OnMaxPendingChanged()
        {
            if (!eventsDisabled)
                OnPropertyChanged();
            if (MaxPendingChanged != null && !eventsDisabled)
            {
                MaxPendingChanged(this, System.EventArgs.Empty);                
            }
        }
        /// <summary>
        /// Same rule as MaxPending: even without a MaxChannelChanged subscriber, a channel change sets
        /// the config service's changed flag.
        /// </summary>
        public virtual void OnMaxChannelChanged()
        {
            if (!eventsDisabled)
                OnPropertyChanged();
            if (MaxChannelChanged != null && !eventsDisabled)
            {
                MaxChannelChanged(this, System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// Setting this to true still lets the setters store new values, but none of them marks the
        /// config as changed or raises MaxPendingChanged or MaxChannelChanged.
        /// </summary>
        public bool EventsDisabled
        {
            get { return eventsDisabled; }
            set { eventsDisabled = value; }
        }
        public bool eventsDisabled = false;
        DeviceCommunicationInfo parent;
        /// <summary>
        /// Starts at 1 to match the Validator minimum, so a new instance already holds an in-range
        /// channel count.
        /// </summary>
        int maxChannel = 1;
        int maxChanneldef = 1;
        int frameTimeout = 1000;
        int deviceTimeout = 5000;

        /// <summary>
        /// Every changed setter writes through this service, so setters need the service to have
        /// been found when the instance was built.
        /// </summary>
        MultiConfigService configService;

        public AdjustmentInfo()
        {
            // The explicit cast throws InvalidCastException if the registered IConfigService is
            // some other type.
            configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }

        public AdjustmentInfo(DeviceCommunicationInfo parent)
            : this()
        {
            this.parent = parent;
        }

        [Persistable(false)]
        public DeviceCommunicationInfo Parent
        {
            get { return parent; }
            set { parent = value; }
        }



        /// <summary>
        /// Both MaxChannel and MaxChannelDef declare the XML name "MaxChannel", so the live value
        /// and its default copy are persisted under the same key.
        /// </summary>
        [Persistable(true, XML = "MaxChannel", Registry = "", DefaultValue = 1), Validator(Min = 1, Max = 256, ErrorMessage = "Data out of Range !!"), LocalizedProperty(Name = "Display.MaxChannel", Description = "Display.MaxChannel.Desc")]
        public int MaxChannel
        {
            get { return maxChannel; }
            set
            {
                if (maxChannel == value)
                    return;
                maxChannel = value;
                OnMaxChannelChanged();
            }
        }



        /// <summary>
        /// Changing the default copy only marks the config as changed. It raises no
        /// MaxChannelChanged event.
        /// </summary>
        [Persistable(true, XML = "MaxChannel", Registry = "", DefaultValue = 1), LocalizedProperty(Name = "Display.MaxChannel", Description = "Display.MaxChannel.Desc"), Validator(Min = 1, Max = 256, ErrorMessage = "Data out of Range !!")]
        public int MaxChannelDef
        {
            get { return maxChanneldef; }
            set
            {
                if (maxChanneldef == value)
                    return;
                maxChanneldef = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shares the XML name "MaxPending" with MaxPending. Unlike MaxChannelDef, its range starts
        /// at 0.
        /// </summary>
        [Persistable(true, XML = "MaxPending", Registry = "", DefaultValue = 0), LocalizedProperty(Name = "Display.MaxPending", Description = "Display.MaxPending.Desc"), Validator(Min = 0, Max = 256, ErrorMessage = "Data out of Range !!")]
        public int MaxPendingDef
        {
            get { return maxPendingdef; }
            set
            {
                if (maxPendingdef == value)
                    return;
                maxPendingdef = value;
                OnPropertyChanged();
            }
        }

        [Persistable(true, XML = "DeviceTimeOut", Registry = "", DefaultValue = 3000), Validator(Min = 3000, Max = 32767, ErrorMessage = "Data out of Range !!"), LocalizedProperty(Name = "Display.DeviceTimeout", Description = "Display.DeviceTimeout.Desc")]
        public int DeviceTimeout
        {
            get { return deviceTimeout; }
            set
            {
                if (deviceTimeout == value)
                    return;
                deviceTimeout = value;
                OnPropertyChanged();
            }
        }

        [Persistable(true, XML = "FrameTimeOut", Registry = "", DefaultValue = 1000), Validator(Min = 1000, Max = 10900, ErrorMessage = "Data out of Range !!"), LocalizedProperty(Name = "Display.FrameTimeout", Description = "Display.FrameTimeout.Desc")]
        public int FrameTimeout
        {
            get { return frameTimeout; }
            set
            {
                if (frameTimeout == value)
                    return;
                frameTimeout = value;
                OnPropertyChanged();
            }
        }

        [Persistable(true, XML = "MaxPending", Registry = "", DefaultValue = 0), Validator(Min = 0, Max = 256, ErrorMessage = "Data out of Range !!"), LocalizedProperty(Name = "Display.MaxPending", Description = "Display.MaxPending.Desc")]
        public int MaxPending
        {
            get { return maxPending; }
            set
            {
                if (maxPending == value)
                    return;
                maxPending = value;
                OnMaxPendingChanged();
            }
        }

        /// <summary>
        /// Only sets the flag and never clears it. Saving or resetting the flag is left to the
        /// config service's callers.
        /// </summary>
        protected void OnPropertyChanged()
        {
            configService.ConfigChanged = true;
        }

        /// <summary>
        /// Returns this same instance, filled in place from the element's parsed key/value nodes,
        /// instead of a new object.
        /// </summary>
        public object FromXmlElement(XmlElement xElement)
        {
            NameValueCollection nValColl = Utils.GetParsedBasicNodes(xElement);
            Utils.SetObjectProperties(this, nValColl);

            return this;
        }

        /// <summary>
        /// Writes the four live values as key/value child nodes under an AdjustmentInfo element.
        /// The timeout keys use the capitalised "TimeOut" spelling, which matches the XML names in
        /// the Persistable attributes.
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument xDoc)
        {
            XmlElement root = xDoc.CreateElement("AdjustmentInfo");
            // MaxChannel
            XmlElement field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "MaxChannel");
            field.SetAttribute("value", this.MaxChannel.ToString());
            // FrameTimeout
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "FrameTimeOut");
            field.SetAttribute("value", this.FrameTimeout.ToString());
            // DeviceTimeout
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "DeviceTimeOut");
            field.SetAttribute("value", this.DeviceTimeout.ToString());
            // MaxPending
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "MaxPending");
            field.SetAttribute("value", this.MaxPending.ToString());
            return root;
        }
        /// <summary>
        /// Produces the same element shape and keys as ToXmlElement, but puts MaxChannelDef and
        /// MaxPendingDef under the MaxChannel and MaxPending keys. The timeouts have no default
        /// copies, so they are written from the live values.
        /// </summary>
        public XmlElement ToXmlElement1(XmlDocument xDoc)
        {
            XmlElement root = xDoc.CreateElement("AdjustmentInfo");
            // MaxChannel
            XmlElement field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "MaxChannel");
            field.SetAttribute("value", this.MaxChannelDef.ToString());
            // FrameTimeout
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "FrameTimeOut");
            field.SetAttribute("value", this.FrameTimeout.ToString());
            // DeviceTimeout
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "DeviceTimeOut");
            field.SetAttribute("value", this.DeviceTimeout.ToString());
            // MaxPending
            field = (XmlElement)root.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            field.SetAttribute("key", "MaxPending");
            field.SetAttribute("value", this.MaxPendingDef.ToString());
            return root;
        }

        /// <summary>
        /// Copies only the four live values; Parent is not copied, and the default copies keep
        /// their initial values (1 and 0). Because the copy goes through the setters, any value
        /// that differs from the new instance's initial value sets the config changed flag. For
        /// example, a MaxChannel of 4 differs from 1, so the flag is set.
        /// </summary>
        public object Clone()
        {
            AdjustmentInfo adjust = new AdjustmentInfo();
            adjust.MaxChannel = this.MaxChannel;
            adjust.FrameTimeout = this.FrameTimeout;
            adjust.DeviceTimeout = this.DeviceTimeout;
            adjust.MaxPending = this.MaxPending;
            return adjust;
        }

        /// <summary>
        /// Builds a copy that starts from the defaults: MaxChannel and MaxChannelDef both receive
        /// this.MaxChannelDef, and MaxPending and MaxPendingDef both receive this.MaxPendingDef. As
        /// in Clone, the setters may set the config changed flag.
        /// </summary>
        public object Clone1()
        {
            AdjustmentInfo adjust = new AdjustmentInfo();
            adjust.MaxChannel = this.MaxChannelDef;
            adjust.MaxChannelDef = this.MaxChannelDef;
            adjust.FrameTimeout = this.FrameTimeout;
            adjust.DeviceTimeout = this.DeviceTimeout;
            adjust.MaxPending = this.MaxPendingDef;
            adjust.MaxPendingDef = this.MaxPendingDef;
            return adjust;
        }
    }
}
