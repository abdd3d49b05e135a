using System;

namespace System.Iec61131Lib
{
    /// <summary>
    /// Describes that a variable should only appear in the name map if the condition is true
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    [Eclr.Skip]    
    public class NameVisibleAttribute : Attribute
    {
        private bool isVisible;

        public NameVisibleAttribute()
        {
            this.isVisible = true;
        }

        public NameVisibleAttribute(bool isVisible)
        {
            this.isVisible = isVisible;
        }

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
        }
    }
}
