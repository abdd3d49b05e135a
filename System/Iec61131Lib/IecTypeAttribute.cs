using System;

namespace System.Iec61131Lib
{
    /// <summary>
    /// Associates a physical C# type to an IEC 61131-3 type.  The
    /// compiler will assume the type is the same, but this attribute-driable means
    /// allows the compiler to apply runtime-specific type coercion or handling.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    [Eclr.Skip]    
    public class IecTypeAttribute : Attribute
    {
        private readonly string iecType;

        public IecTypeAttribute()
        {
        }

        public IecTypeAttribute(string iecType)
        {
            this.iecType = iecType;
        }

        public string IecType
        {
            get
            {
                return this.iecType;
            }
        }
    }
}
