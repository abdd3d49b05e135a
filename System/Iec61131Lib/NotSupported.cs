/*
 * Marks a class as not supported, optionally with a replacement name that is read back through
 * ReplacementName.
 */
namespace System.Iec61131Lib
{
    /// <summary>
    /// Used to tag declarations as not supported
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [Eclr.Skip]    
    public class NotSupported : Attribute
    {
        private string replacementName;

        public NotSupported()
        {
            // Without a replacement, ReplacementName is an empty string rather than null.
            this.replacementName = String.Empty;
        }

        public NotSupported(string replacementName)
        {
            this.replacementName = replacementName;
        }

        public string ReplacementName
        {
            get
            {
                return this.replacementName;
            }
        }
    }
}
