#region Using Directives


#endregion // Using Directives

namespace System.Iec61131Lib
{
    /// <summary>
    /// IEC61131Lib provides available functions, function blocks,
    /// and structures defined in IEC61131-3 and vendor-specific
    /// PLCs to be used into this language extension.  The
    /// IEC61131Lib provides a structure that is more idiomatic
    /// to IEC61131-3 PLC application software development.
    /// This library also allows flexibility to augment Elevator
    /// features using the .NET CF and the C# language.
    /// <para></para>
    /// It is expected that the reader is knowledgeable with
    /// the IEC61131-3 standard and Vendor C languages.
    /// </summary>
    /// <remarks>
    /// This documentation is created for VS 2008.
    /// All files defining class declarations contain
    /// documentation as a means of storing up-to-date
    /// descriptions of the programming interface.
    /// The task of describing all classes is currently not
    /// complete.
    /// All class declarations are documented in the source
    /// files, and new files are marked as such if the
    /// class-level documentation is not yet complete.
    /// <para></para>
    /// Any IDE will induce a window which draws information
    /// from this file object source code.
    /// All class elements should provide XML tags to denote
    /// this comments.  GhostDoc author provides a free tool
    /// that will aid in the creation of these documentation
    /// comments.
    /// The IEC61131Lib library is compiled with the PLC
    /// Compiler and YAT to produce the .ldd documenation that
    /// describes available data types, attributes, and
    /// descriptions of data frame structures.
    /// <para></para>
    /// The PE Header, rather than building a PLC Header for
    /// the non-managed source image, can contain overlaying
    /// documentation information.
    /// </remarks>
    internal class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }

}
