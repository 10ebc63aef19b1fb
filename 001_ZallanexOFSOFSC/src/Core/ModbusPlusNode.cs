/*
 * Stores dotted addresses as fixed sets of string parts: five for ModbusPlusNode and six for
 * NetworkAddress. Each class turns its parts into one dot-joined string on get and splits dotted
 * text back into its parts on set. The two classes share no state. Each instance's own fields are
 * its only state, and every setter method overwrites all of the parts at once.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using ReportPrinting;

using Zallanex.Windows.Forms;

namespace Zallanex.OFS.OFSC.Core
{
    public class ModbusPlusNode

    {
        private string first;

        public string First
        {
            get { return first; }
            set { first = value; }
        }

        private string second;

        public string Second
        {
            get { return second; }
            set { second = value; }
        }

        private string third;

        public string Third
        {
            get { return third; }
            set { third = value; }
        }

        private string fourth;

        public string Fourth
        {
            get { return fourth; }
            set { fourth = value; }
        }

        private string fifth;

        public string Fifth
        {
            get { return fifth; }
            set { fifth = value; }
        }

        /// <summary>
        /// Joins all five parts with dots. A null or empty part adds nothing but its dot, so unset
        /// trailing parts leave a run of dots at the end.
        /// </summary>
        public string GetModbusPlusNode()
        {
            string modbus_Plus_Node;
            modbus_Plus_Node = First + "." + Second + "." + Third + "." + Fourth + "." + Fifth;
            // Trim removes dots only at the two ends. For example, "1.2..." (Third to Fifth unset)
            // becomes "1.2". An empty inner part keeps its doubled dot, as in "1..3".
            modbus_Plus_Node = modbus_Plus_Node.Trim(".".ToCharArray());
            return modbus_Plus_Node;
        }

        public void SetModbusPlusNode(string modbus_Plus_Node)
        {
            // The added dot means the last segment is also followed by a dot. Each following
            // Before/After pair takes the text up to the first dot as one part and then carries on
            // with what is left.
            modbus_Plus_Node = modbus_Plus_Node + ".";
            First = Utils.GetStringBefore(modbus_Plus_Node, ".");
            modbus_Plus_Node = Utils.GetStringAfter(modbus_Plus_Node, ".");
            Second = Utils.GetStringBefore(modbus_Plus_Node, ".");
            modbus_Plus_Node = Utils.GetStringAfter(modbus_Plus_Node, ".");
            Third = Utils.GetStringBefore(modbus_Plus_Node, ".");
            modbus_Plus_Node = Utils.GetStringAfter(modbus_Plus_Node, ".");
            Fourth = Utils.GetStringBefore(modbus_Plus_Node, ".");
            modbus_Plus_Node = Utils.GetStringAfter(modbus_Plus_Node, ".");
            // After this assignment the remaining text is never read, so any segments past the
            // fifth are not stored.
            Fifth = Utils.GetStringBefore(modbus_Plus_Node, ".");
        }

        /// <summary>
        /// The parts are assigned as given, with no splitting. A part that itself contains a dot
        /// adds extra segments to the joined string.
        /// </summary>
        public void SetModbusPlusNode(string First, string Second, string Third, string Fourth, string Fifth)
        {
            this.First = First;
            this.Second = Second;
            this.Third = Third;
            this.Fourth = Fourth;
            this.Fifth = Fifth;
        }
    }

    public class NetworkAddress
    {
        private string network;

        public string Network
        {
            get { return network; }
            set { network = value; }
        }

        private string station;

        public string Station
        {
            get { return station; }
            set { station = value; }
        }

        private string gate;

        public string Gate
        {
            get { return gate; }
            set { gate = value; }
        }

        private string level4;

        public string Level4
        {
            get { return level4; }
            set { level4 = value; }
        }

        private string level5;

        public string Level5
        {
            get { return level5; }
            set { level5 = value; }
        }

        private string level6;

        public string Level6
        {
            get { return level6; }
            set { level6 = value; }
        }

        public string GetNetworkAddress()
        {
            string network_Address;
            // Same joining as the Modbus Plus node, but with six parts in the order Network,
            // Station, Gate, Level4, Level5, Level6.
            network_Address = Network + "." + Station + "." + Gate + "." + Level4 + "." + Level5 + "." + Level6;
            // Only the outer dots are stripped. For example, Network "2" and Station "7" with the
            // rest unset give "2.7.....", which becomes "2.7".
            network_Address = network_Address.Trim(".".ToCharArray());
            return network_Address;
        }


        public void SetNetworkAddress(string network_Address)
        {
            // The added dot lets the sixth segment be read like the first five. It is split the
            // same way as the node text above.
            network_Address = network_Address + ".";
            Network = Utils.GetStringBefore(network_Address, ".");
            network_Address = Utils.GetStringAfter(network_Address, ".");
            Station = Utils.GetStringBefore(network_Address, ".");
            network_Address = Utils.GetStringAfter(network_Address, ".");
            Gate = Utils.GetStringBefore(network_Address, ".");
            network_Address = Utils.GetStringAfter(network_Address, ".");
            Level4 = Utils.GetStringBefore(network_Address, ".");
            network_Address = Utils.GetStringAfter(network_Address, ".");
            Level5 = Utils.GetStringBefore(network_Address, ".");
            network_Address = Utils.GetStringAfter(network_Address, ".");
            // Segments after the sixth are left in the unused remainder and dropped.
            Level6 = Utils.GetStringBefore(network_Address, ".");
        }

        /// <summary>
        /// Overwrites all six parts directly, with no parsing or checks.
        /// </summary>
        public void SetNetworkAddress(string Network, string Station, string Gate, string Level4, string Level5, string Level6)
        {
            this.Network = Network;
            this.Station = Station;
            this.Gate = Gate;
            this.Level4 = Level4;
            this.Level5 = Level5;
            this.Level6 = Level6;
        }

    }
    
}
