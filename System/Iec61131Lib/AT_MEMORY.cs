using System;

namespace System.Iec61131Lib
{
    /// <summary>
    /// Places a class at a start address and size in memory segment M0
    /// </summary>
    [Eclr.Skip]
    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M0 : Attribute
    {
        private int startAddress;
        private int size;

        public AT_M0(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }

        public int StartAddress
        {
            get
            {
                return this.startAddress;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
        }
    }

    /// <summary>
    /// Places a class at a start address and size in memory segment M1
    /// </summary>
    [Eclr.Skip]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AT_M1 : Attribute
    {
        private int startAddress;
        private int size;

        public AT_M1(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }

        public int StartAddress
        {
            get
            {
                return this.startAddress;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
        }
    }

    /// <summary>
    /// Places a class at a start address and size in memory segment M2
    /// </summary>
    [Eclr.Skip]
    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M2 : Attribute
    {
        private int startAddress;
        private int size;

        public AT_M2(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }

        public int StartAddress
        {
            get
            {
                return this.startAddress;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
        }
    }

    /// <summary>
    /// Places a class at a start address and size in memory segment M3
    /// </summary>
    [Eclr.Skip]
    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M3 : Attribute
    {
        private int startAddress;
        private int size;

        public AT_M3(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }

        public int StartAddress
        {
            get
            {
                return this.startAddress;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
        }
    }
}
