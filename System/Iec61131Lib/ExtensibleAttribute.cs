/*
 * Attribute for classes that holds one flag, IsExtensible, which is true when the parameterless
 * constructor is used.
 */
using System;

namespace System.Iec61131Lib
{
    /// <summary>
    /// Describes whether a class is extensible
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [Eclr.Skip]    
    public class ExtensibleAttribute : Attribute
    {
        private bool isExtensible;

        public ExtensibleAttribute()
        {
            this.isExtensible = true;
        }

        /// <summary>
        /// Passing false marks a class explicitly as not extensible.
        /// </summary>
        public ExtensibleAttribute(bool isExtensible)
        {
            this.isExtensible = isExtensible;
        }

        public bool IsExtensible
        {
            get
            {
                return this.isExtensible;
            }
        }
    }
}
