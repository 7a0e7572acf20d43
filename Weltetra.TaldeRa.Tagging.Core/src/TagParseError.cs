using System;


namespace Weltetra.TaldeRa.Tagging.Core
{
	/// <summary>
	///	OOType for storing detailed information about occurrence of parsing error.
	/// </summary>
	public class TagParseError
    {
		/// <summary>
		///	Parsed line index.
		/// </summary>
		public int Line { get; set; }
		/// <summary>
		///	Parsed column index. If used StringReader line's offset 1.
		/// </summary>
		public int Column { get; set; }
		/// <summary>
		///	Parsing error description.
		/// </summary>
		public string Message { get; set; }


        /// <summary>
        ///	Constructor initializes new instance.
        /// </summary>
        /// <param name="line">Line index (parsed line).</param>
        /// <param name="column">Column index (beginning of parsed part). Used StringReader's LineOffset 1</param>
        /// <param name="message">Error description</param>
        /// <exception cref="ArgumentNullException">message parameter is  null</exception>
        /// <exception cref="ArgumentException">message parameter is empty or contains only whitespaces</exception>
        public TagParseError(int line, int column, string message)
        {
            // The null check runs first so a null message raises ArgumentNullException, not the
            // more general ArgumentException.
            if (message == null) { throw new ArgumentNullException("message"); }
            if (String.IsNullOrWhiteSpace(message)) { throw new ArgumentException("message is empty or contains only whitespaces"); }

            Line = line;
            Column = column;
            Message = message;
        }


        /// <exclude />
        public override string ToString()
        {
            // Output format is "<line,column> message", for example "<3,12> Duplicate argument 'x'
            // has been found".
            return "<"+Line+","+Column+"> "+Message;
        }
    }
}
