/*
 * Attribute for classes that records a driver name given at construction and exposes it read-only
 * through Name.
 */
using System;

namespace System.Iec61131Lib
{
    [AttributeUsage(AttributeTargets.Class)]
    [Eclr.Skip]    
    public class IODriver : Attribute
    {
        private string name;

        public IODriver(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
