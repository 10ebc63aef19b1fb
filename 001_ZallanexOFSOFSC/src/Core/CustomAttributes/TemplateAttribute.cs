/*
 * Attribute carrying one read-only flag, fixed at construction, that says whether its target is a
 * template.
 */
using System;

namespace Zallanex.OFS.OFSC.Core.CustomAttributes
{
	public class TemplateAttribute : Attribute
	{
		bool isTemplate;
		public TemplateAttribute(bool isTemplate)
		{
			this.isTemplate = isTemplate;
		}
		public bool IsTemplate
		{
			get
			{
				return isTemplate;
			}
		}
	}
}
