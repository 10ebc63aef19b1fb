using System;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;

namespace Zallanex.OFS.OFSC.Core{
	/// <summary>
	/// Moves an int value into the RadioButton inside a ControlHolder whose Tag matches that value.
	/// </summary>
	public class CustomBinding:Binding {

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="propertyName">Property to bind. Property selected is one of the contol variables.</param>
		/// <param name="datasource">Boundable Object</param>
		/// <param name="dataMember">Boundable property value</param>
		public CustomBinding(string propertyName, object datasource, string dataMember):base(propertyName, datasource, dataMember){
			this.Format += new ConvertEventHandler(this.CustomBinder_Format);
			this.Parse += new ConvertEventHandler(this.CustomBinder_Parse);
		}
		/// <summary>
		/// Custom Formatter method.  Assign control semantics.  Utilized to pass in enumerations and enum converted values
		/// to the selected property.

		/// NOTE: String control with focus and attempt to change the text.  Accessing TextBox
		/// object while "in edit mode" is restricted. Control must be have lost focus and control semantics, event handled can
		/// access TextBox.Text.
		/// </summary>
		/// <param name="sender">Object triggering event</param>
		/// <param name="args">Convert event args</param>
		public void CustomBinder_Format(object sender, ConvertEventArgs args){
			//Term "Custom Formatter" is just a name to denote something.  This isntance
			//does not actually alter the formatting when displaying value.
			CustomBinding binding = sender as CustomBinding;

			// Only an exact ControlHolder is handled, not a subclass. Every RadioButton must have
			// an int Tag and the value must be an int, or the unboxing casts throw.
			if(binding.Control.GetType() == typeof(ControlHolder)){
				ControlHolder ch = binding.Control as ControlHolder;

				foreach(Control ctrl in ch.Controls){
					if(ctrl.GetType() == typeof(RadioButton)
						&&(int)ctrl.Tag == (int) args.Value){
						RadioButton obj = ctrl as RadioButton;
						// Other buttons are not unchecked here; that relies on the radio buttons
						// sharing a container.
						obj.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Custom Parsing event. NOT IMPLEMENTED.  Doesn't know how evaluate parameters.
		/// </summary>
		/// <param name="sender">Object triggering event</param>
		/// <param name="args">Convert event args</param>
		public void CustomBinder_Parse(object sender, ConvertEventArgs args){
		}

	}
}
