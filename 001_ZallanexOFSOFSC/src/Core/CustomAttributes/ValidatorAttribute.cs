#region  Namespaces Declaration

using System;

#endregion

namespace Zallanex.OFS.OFSC.Core.CustomAttributes
{
   /// <summary>   
   /// This class is used to validate the driver inspector grid entry this will forbad typing invalid type.
   /// </summary>
   public class ValidatorAttribute : Attribute
   {
	   /// <summary>
	   /// Default text kept when no ErrorMessage is given; the validators shown build their own
	   /// messages instead.
	   /// </summary>
	   string errMessage = "Error Accured";
	   public ValidatorAttribute()	{
			
		}

		#region "property Length"
		int length;
		/// <summary>
		/// Maximum trimmed text length allowed; 0 when not set, so any non-empty string fails.
		/// </summary>
		public int Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}
		#endregion

		#region "property Max"
		float max;
		/// <summary>
		/// Min and Max bound numeric entries inclusively; both default to 0.
		/// </summary>
		public float Max
		{
			get
			{
				return max;
			}
			set
			{
				max = value;
			}
		}
		#endregion
		#region "property Min"
		float min;
		public float Min
		{
			get
			{
				return min;
			}
			set
			{
				min = value;
			}
		}
		#endregion

		#region "property ErrValMessage"
		public string ErrorMessage
		{
			get
			{
				return errMessage;
			}
			set
			{
				errMessage = value;
			}
		}
		#endregion

	}
}
