/*
 * Attribute that holds a persist flag fixed by its constructor, plus an XML key, a registry key
 * and a default value that callers set as named arguments; both keys start empty and the default
 * value starts null.
 */
using System;

namespace Zallanex.OFS.OFSC.Core.CustomAttributes
{
    public class PersistableAttribute : Attribute
    {
        private object defaultValue;
        private bool persist;
        private string xmlKey = string.Empty;
        private string registryKey = string.Empty;

        /// <summary>
        /// The flag is only stored here, and no property of this class returns it.
        /// </summary>
        public PersistableAttribute(bool persist)
        {
            this.persist = persist;
        }

        #region Public Properties

        public string XML
        {
            get
            {
                return xmlKey;
            }
            set
            {
                xmlKey = value;
            }
        }

        public string Registry
        {
            get
            {
                return registryKey;
            }
            set
            {
                registryKey = value;
            }
        }

        public object DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        #endregion
    }
}
