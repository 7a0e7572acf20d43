namespace Components.Weltetra.WSFramework.NG.SST
{
	#region Using section

	using System;
	using System.Diagnostics.CodeAnalysis;
	using global::Weltetra.WSFramework.Attributes;
	using global::Weltetra.WSFramework.Interface;

	#endregion //Using section

	/// <summary>
	/// SW generated masssage class.
	/// Erronous situation as infrastructure errors of WSAgenda component.
	///   - Integration error
	///   - Database error
	///   </summary>

	[MessageClassTypeAttribute(WSMessageClassTypeEnum.InfrastructureError)]
	public class SSTInfrastructureErrorDB : IGenerateFieldInterface
	{

		#region Body

        /// <summary>
        ///  &quot;Msg {0}, Level {1}, State {2}, Procedure {3}, Line {4}, {5}&quot;
        /// </summary>
		public const String INFR_SQL_ERROR = @"Msg {0}, Level {1}, State {2}, Procedure {3}, Line {4}, {5}";

        /// <summary>
        ///  &quot;Test message without parameters.&quot;
        /// </summary>
		public const String APP_BEZ_PARAMETRA = @"Test message without parameters.";

        /// <summary>
        ///  &quot;Test message with parameters. Parameter0 : {0} Parameter1 : {1}&quot;
        /// </summary>
		public const String APP_S_PARAMETRAMI = @"Test message with parameters. Parameter0 : {0} Parameter1 : {1}";

        /// <summary>
        ///  &quot;Nezadaný povinný sĺpec : {0}&quot;
        /// </summary>
		public const String APP_MANDATORY_COLUMN = @"Nezadaný povinný sĺpec : {0}";

        /// <summary>
        ///  &quot;Zadaný TH_FORM je väčší než zadaný TH_TO.&quot;
        /// </summary>
		public const String APP_TH_FROM_MORE_THAN_TH_TO = @"Zadaný TH_FORM je väčší než zadaný TH_TO.";

        /// <summary>
        ///  &quot;TH_FROM pôvodného spanu je väčši ako TH_FROM nového.&quot;
        /// </summary>
		public const String APP_OLD_TH_FROM_MORE_THAN_NEW_TH_FROM = @"TH_FROM pôvodného spanu je väčši ako TH_FROM nového.";

        /// <summary>
        ///  &quot;BLOB s RefId {0} neexistuje.&quot;
        /// </summary>
		public const String INFR_BLOB_NOT_EXISTS = @"BLOB s RefId {0} neexistuje.";
		#endregion // Body

	}

	/// <summary>
	/// SW generated masssage class.
	/// Erronous situation as application errors of WSAgenda component.
	///   - Application error
	///   </summary>

	[MessageClassTypeAttribute(WSMessageClassTypeEnum.ApplicationError)]
	public class SSTApplicationErrorDB :IGenerateFieldInterface
	{

		#region Body

        /// <summary>
        ///  &quot;Error Stale Updata on ID {0}&quot;
        /// </summary>
		public const String ERROR_STABLE_UPDATE = @"Error Stale Updata on ID {0}";
		#endregion // Body

	}
}
