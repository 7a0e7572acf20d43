namespace Weltetra.WSFramework.Transaction
{
    using System;
    using Weltetra.WSFramework.Interface;
    using System.Data;
    using System.Diagnostics;
    
    /// <summary>
    /// Class for managing stored procedure IN and OUT parameters.
    /// </summary>
    [DebuggerDisplay("{Name} = {Value}")]
    public class WSParameterInfo : IWSParameterInfo
    {
        /// <summary>
		/// .NET type of parameter.
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
		/// Is parameter nullable in database?
        /// </summary>
        public bool Nullable { get; set; }

        /// <summary>
		/// Parameter direction.
        /// </summary>
        /// <see cref="System.Data.ParameterDirection"/>
        public ParameterDirection Direction { get; set; }

        /// <summary>
        /// Value passed as IN parameter.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
		/// Parameter name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Parameter size. (how many bytes can it hold?)
        /// </summary>
        public int Size { get; set; }
        /// <summary>
		/// Parameter precision.
        /// </summary>
        public int Precision { get; set; }

        /// <summary>
		/// ToString that outputs only parameter name.
		/// </summary>
		/// <returns>Parameter name</returns>
		public override string ToString()
		{
			// Only the name is returned. The debugger display also shows Value.
			return Name;
		}
    }
}
