using System;

namespace Weltetra.WSFramework.Attributes
{
   /// <summary>
   /// Where will be used
   /// </summary>
   [Flags]
   public enum ApplyToEnum
   {
	   /// <summary>
	   /// Where will be used only read
	   /// </summary>
	   Read			= 1<<0,
	   /// <summary>
	   /// Where will be used only write
	   /// </summary>
	   Write		= 1<<1,
	   /// <summary>
	   /// Where will be used only search
	   /// </summary>
	   Search		= 1<<2,
       /// <summary>
       /// Can be used for read and write
       /// </summary>
	   ReadWrite	= Read | Write,
       /// <summary>
       /// Can be used for all - read, write, search
       /// </summary>
	   All			= Read | Write | Search

	   /// <summary>
	   /// if you change type of this flag, modify corresponding code in DatabaseMetaReader.cs
	   /// <see cref="Weltetra.WSApplication.NetTier.Metadata.DatabaseMetaReader.ReflectMetadata"/>
	   /// </summary>
   }
}
