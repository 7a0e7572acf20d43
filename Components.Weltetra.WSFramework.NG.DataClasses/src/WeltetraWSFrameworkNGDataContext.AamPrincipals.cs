namespace Components.Weltetra.WSFramework.NG.DataClasses
{
    #region Using section

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;

    using Components.Weltetra.WSFramework.NG.DataInterfaces.AAM;
    using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
    using global::Weltetra.WSFramework.Attributes;
    using global::Weltetra.WSFramework.Interface;
    using global::Weltetra.WSFramework.Transaction;

    using global::Weltetra.Component.Interfaces;

    #endregion //Using section

    public partial class WeltetraWSFrameworkNGDataContext : WSDataContext
    {
        #region AAMComponent methods

        /// <summary>
        ///  Volanie procedúry SG_T_PRINCIPAL_S
		///  - výber na základe primárneho kľúča
		///  
        /// </summary>
		/// <param name="FlagsS">- Režim spanu:
		///                      1 - s platnosťou, ktorá sa prekrýva, (P1 &lt;= TH_FROM AND TH_FROM &lt;= P2) OR(P1 &lt;= TH_TO AND TH_TO &lt;= P2)
		///                      2 - s platnosťou, ktorá je pred,     TH_TO &lt;= P1
		///                      3 - s platnosťou, ktorá je za,       P2 &lt;= TH_FROM
		///                      4 - všetky, ktoré sa kedy vyskytli
		///                      5 - s platnosťou, ktorá sa prekrýva, o jednu menšou ako platnosť, ktorá sa nemá prekrývať,  (P1 &lt;= TH_FROM AND TH_FROM &lt; P2) OR(P1 &lt;= TH_TO AND TH_TO &lt; P2)
		///                      6 - s platnosťou, ktorá je pred,     TH_TO &lt; P1
		///                      7 - s platnosťou, ktorá je za,       P2 &lt; TH_FROM
		///                      8 - s platnosťou, ktorá je presne v čase   P1,   TH_FROM &lt;= P1 AND TH_TO &gt; P1
		///                      
		///                      </param>
		/// <param name="Historical">- Historický režim:
		///                      0 - aktuálny stav
		///                      1 - aj historické kvôli FULL OUTER JOIN
		///                      </param>
		/// <param name="Placelock">- Súčasný UPDATE v tejto sésii. Ak áno, môže niekedy vrátiť iný set-riadkov, napr. o historické.
		///                      0 - nie
		///                      1 - áno
		///                      </param>
        /// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="NlPrincipalId">Surogatny kluc</param>
        /// <param name="NjPrincipalSid">Unikatny nazov principala buď prihlasovacie meno, alebo názov aplikácie</param>
        /// <param name="SvPrincipalSid">Unikátny identifikator principala</param>
        /// <param name="UvPrincipalName">Unikátny identifikator v domene in case PRINCIPAL_SID is ambiguous</param>
        /// <param name="SvCallid">Call order idetifier which also captures another request details (callid;parameter1;parameter2;...).</param>
        /// <param name="Tid">Identifikátor transakcie.</param>
        /// <param name="ThWhen">Spracovanie historických záznamov od-do. Začiatok časového obdobia, na ktoré sa pripadnú historické záznamy rátajú.</param>
        /// <param name="TwWhen">Spracovanie historických záznamov od-do. Koniec časového obdobia, na ktoré sa pripadnú historické záznamy rátajú.</param>    
        /// <returns>        ///  Typický vstup je definovaný jedením z elementov XML štruktúry.
        ///                                    </returns>
		public IList<TPrincipalAAM> callSgTPrincipalSAAM(TPrincipalAAM instance)
		{
			// The error outputs are kept in locals but not returned. Reporting is left to
			// DbDriver.CheckSQLException, which inspects the resultset.
			Nullable<int> Error = null;
			string Params = null;
			string Debug = null;
			// The key fields are copied to locals because they go by ref as InputOutput
			// parameters. The procedure may fill them in, for example resolving the id from the
			// SID.
			Nullable<int> NlPrincipalId = instance.NlPrincipalIdSpecified ? instance.NlPrincipalId : null;
            Nullable<Int64> NjPrincipalSid = instance.NjPrincipalSidSpecified ? instance.NjPrincipalSid : null;
            IList<TPrincipalAAM> result;
            try
            {
               // Every optional input is passed only when its Specified flag is set, otherwise
               // null. This lets the procedure tell a missing value from a type default such as 0
               // or an empty string.
               using (WSProcedureResultset resultset = SG_T_PRINCIPAL_S(instance.FlagsSSpecified ? instance.FlagsS : null, instance.HistoricalSpecified ? instance.Historical : null, instance.PlacelockSpecified ? instance.Placelock : null, out Error, out Params, out Debug, ref NlPrincipalId, ref NjPrincipalSid, instance.SvPrincipalSidSpecified ? instance.SvPrincipalSid : null, instance.UvPrincipalNameSpecified ? instance.UvPrincipalName : null, instance.SvCallidSpecified ? instance.SvCallid : null, instance.TidSpecified ? instance.Tid : null, instance.ThWhenSpecified ? instance.ThWhen : null, instance.TwWhenSpecified ? instance.TwWhen : null))
				{
					// GetParameterValue takes the zero-based position in the SG_T_PRINCIPAL_S
					// signature. FlagsS is 0, Historical 1 and Placelock 2, so ERROR is 3 and
					// NJ_PRINCIPAL_SID is 7. Reordering or inserting a parameter in that signature
					// shifts every index here.
					Error = (Nullable<int>)resultset.GetParameterValue(3);
					Params = (string)resultset.GetParameterValue(4);
					Debug = (string)resultset.GetParameterValue(5);
					NlPrincipalId = (Nullable<int>)resultset.GetParameterValue(6);
					NjPrincipalSid = (Nullable<Int64>)resultset.GetParameterValue(7);
					// The returned keys are written back to the instance before CheckSQLException.
					// The caller's object therefore already holds them even if the check raises an
					// error.
					instance.NlPrincipalId = NlPrincipalId;
					instance.NjPrincipalSid = NjPrincipalSid;
					// The database error check runs before any row is read, so a procedure failure
					// surfaces as an error rather than as an empty or partial list.
					DbDriver.CheckSQLException(resultset);
                    // Only the first result set is read and mapped to TPrincipalAAM. Any further
                    // result sets the procedure returns stay unread.
                    result = resultset.ReadNextResult<TPrincipalAAM>();
				}
            }
            catch (Exception ex)
            {
                // CheckSQLException receives the caught exception. If it returns instead of
                // throwing, execution continues, and the caller gets null, not an empty list.
                DbDriver.CheckSQLException(ex);
                result = null;
            }
            // A null result means the call failed without an error being rethrown. An empty list
            // means the procedure succeeded but matched no rows.
            return result;
		}

        /// <summary>
        /// Volanie procedúry SG_T_PRINCIPAL_S
		///  - výber na základe primárneho kľúča
		///  
        /// </summary>
        /// <param name="FlagsS">- Režim spanu:
		///                      1 - s platnosťou, ktorá sa prekrýva, (P1 &lt;= TH_FROM AND TH_FROM &lt;= P2) OR(P1 &lt;= TH_TO AND TH_TO &lt;= P2)
		///                      2 - s platnosťou, ktorá je pred,     TH_TO &lt;= P1
		///                      3 - s platnosťou, ktorá je za,       P2 &lt;= TH_FROM
		///                      4 - všetky, ktoré sa kedy vyskytli
		///                      5 - s platnosťou, ktorá sa prekrýva, o jednu menšou ako platnosť, ktorá sa nemá prekrývať,  (P1 &lt;= TH_FROM AND TH_FROM &lt; P2) OR(P1 &lt;= TH_TO AND TH_TO &lt; P2)
		///                      6 - s platnosťou, ktorá je pred,     TH_TO &lt; P1
		///                      7 - s platnosťou, ktorá je za,       P2 &lt; TH_FROM
		///                      8 - s platnosťou, ktorá je presne v čase   P1,   TH_FROM &lt;= P1 AND TH_TO &gt; P1
		///                      
		///                      </param>
		/// <param name="Historical">- Historický režim:
		///                      0 - aktuálny stav
		///                      1 - aj historické kvôli FULL OUTER JOIN
		///                      </param>
		/// <param name="Placelock">- Súčasný UPDATE v tejto sésii. Ak áno, môže niekedy vrátiť iný set-riadkov, napr. o historické.
		///                      0 - nie
		///                      1 - áno
		///                      </param>
        /// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="NlPrincipalId">Surogatny kluc</param>
        /// <param name="NjPrincipalSid">Unikatny nazov principala buď prihlasovacie meno, alebo názov aplikácie</param>
        /// <param name="SvPrincipalSid">Unikátny identifikator principala</param>
        /// <param name="UvPrincipalName">Unikátny identifikator v domene in case PRINCIPAL_SID is ambiguous</param>
        /// <param name="SvCallid">Call order idetifier which also captures another request details (callid;parameter1;parameter2;...).</param>
        /// <param name="Tid">Identifikátor transakcie.</param>
        /// <param name="ThWhen">Spracovanie historických záznamov od-do. Začiatok časového obdobia, na ktoré sa pripadnú historické záznamy rátajú.</param>
        /// <param name="TwWhen">Spracovanie historických záznamov od-do. Koniec časového obdobia, na ktoré sa pripadnú historické záznamy rátajú.</param>
        /// <returns> 
		///  Typický vstup je definovaný jedením z elementov XML štruktúry.
        ///                                    </returns>
        [DbProcedure(SchemaName = "AAM", ProcedureName = "SG_T_PRINCIPAL_S")]
        [DbResult(typeof(TPrincipalAAM))]
        public WSProcedureResultset SG_T_PRINCIPAL_S([DbParameter("FLAGS_S",      typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IFlagsS),      true, ParameterDirection.Input)] string FlagsS, 
                                                     [DbParameter("HISTORICAL",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IHistorical),   true, ParameterDirection.Input)] Nullable<int> Historical, 
                                                     [DbParameter("PLACELOCK",    typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IPlacelock),    true, ParameterDirection.Input)] Nullable<int> Placelock, 
                                                     [DbParameter("ERROR",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),           true, ParameterDirection.Output)] out Nullable<int> Error, 
                                                     [DbParameter("PARAMS",       typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),           true, ParameterDirection.Output)] out string Params, 
                                                     [DbParameter("DEBUG",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),            true, ParameterDirection.Output)] out string Debug, 
                                                     [DbParameter("NL_PRINCIPAL_ID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.INlPrincipalId),  true, ParameterDirection.InputOutput)] ref Nullable<int> NlPrincipalId, 
                                                     [DbParameter("NJ_PRINCIPAL_SID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.INjPrincipalSid),  true, ParameterDirection.InputOutput)] ref Nullable<Int64> NjPrincipalSid, 
                                                     [DbParameter("SV_PRINCIPAL_SID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.ISvPrincipalSid),  true, ParameterDirection.Input)] string SvPrincipalSid, 
                                                     [DbParameter("UV_PRINCIPAL_NAME",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.IUvPrincipalName),  true, ParameterDirection.Input)] string UvPrincipalName, 
                                                     [DbParameter("SV_CALLID",    typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid),    true, ParameterDirection.Input)] string SvCallid, 
                                                     [DbParameter("TID",          typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid),          true, ParameterDirection.Input)] Nullable<Int64> Tid,
                                                     [DbParameter("TH_WHEN",      typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.IThWhen), true, ParameterDirection.Input)] Nullable<DateTime> ThWhen, 
                                                     [DbParameter("TW_WHEN",      typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.ITwWhen), true, ParameterDirection.Input)] Nullable<DateTime> TwWhen)
		{
            // C# requires out parameters to be assigned before return. These nulls are only
            // placeholders sent to ExecuteProcedure; the real output values are read back from the
            // resultset by the caller.
            Error = null;
            Params = null;
            Debug = null;
            // ExecuteProcedure reads the DbProcedure and DbParameter attributes from this method,
            // so this call must stay inside the attributed method. The arguments must follow the
            // signature order exactly, because values are matched to parameters by position.
            MethodInfo mi = (MethodInfo)MethodBase.GetCurrentMethod();
            return ExecuteProcedure(mi, FlagsS, Historical, Placelock, Error, Params, Debug, NlPrincipalId, NjPrincipalSid, SvPrincipalSid, UvPrincipalName, SvCallid, Tid, ThWhen, TwWhen);
		}

        /// <summary>
        /// Volanie procedúry SG_T_PRINCIPAL_M
		///  - zmena na základe primárneho kľúča
		///  
        /// </summary>
		/// <param name="Oper">- Operácia
		///                      I - insert
		///                      U - update
		///                      D - delete
		///                      </param>
		/// <param name="FlagsM">- Režim DML:
		///                      E - ak záznam neexistuje, vráti error (1013)
		///                      </param>
		/// <param name="ThFrom">Časová platnosť (vziať z xml, inak systémový čas)</param>
		/// <param name="ThTo">Koniec časovej platnosti (vziať z xml, inak nekonečno)</param>    
		/// <param name="Iid">Historický identifikátor spanu.</param>
		/// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="NlPrincipalId">Surogatny kluc</param>
        /// <param name="NjPrincipalSid">Unikatny nazov principala buď prihlasovacie meno, alebo názov aplikácie</param>
        /// <param name="SvPrincipalSid">Unikátny identifikator principala</param>
        /// <param name="UvPrincipalName">Unikátny identifikator v domene in case PRINCIPAL_SID is ambiguous</param>
        /// <param name="SvCallid">Call order idetifier which also captures another request details (callid;parameter1;parameter2;...).</param>
        /// <param name="Tid">Identifikátor transakcie.</param>    
        /// <returns></returns>
		public void callSgTPrincipalMAAM(TPrincipalAAM instance)
		{
            // The locals start as null so that they are definitely assigned before being passed as
            // out arguments.
            Nullable<Int64> Iid = null;
            Nullable<int> Error = null;
            string Params = null;
            string Debug = null;
			Nullable<int> NlPrincipalId = instance.NlPrincipalIdSpecified ? instance.NlPrincipalId : null;
            Nullable<Int64> NjPrincipalSid = instance.NjPrincipalSidSpecified ? instance.NjPrincipalSid : null;
            try
            {
               // An unspecified ThFrom or ThTo goes through as null. The parameter docs say the
               // procedure then uses the system time or an open end.
               using (WSProcedureResultset resultset = SG_T_PRINCIPAL_M(instance.OperSpecified ? instance.Oper : null, instance.FlagsMSpecified ? instance.FlagsM : null, instance.ThFromSpecified ? instance.ThFrom : null, instance.ThToSpecified ? instance.ThTo : null, out Iid, out Error, out Params, out Debug, ref NlPrincipalId, ref NjPrincipalSid, instance.SvPrincipalSidSpecified ? instance.SvPrincipalSid : null, instance.UvPrincipalNameSpecified ? instance.UvPrincipalName : null, instance.SvCallidSpecified ? instance.SvCallid : null, instance.TidSpecified ? instance.Tid : null))
				{
					// The indices follow the SG_T_PRINCIPAL_M signature. The IID output is at 4
					// because the four DML inputs come first, which shifts ERROR to 5 compared
					// with the select call.
					Iid = (Nullable<Int64>)resultset.GetParameterValue(4);
					Error = (Nullable<int>)resultset.GetParameterValue(5);
					Params = (string)resultset.GetParameterValue(6);
					Debug = (string)resultset.GetParameterValue(7);
					NlPrincipalId = (Nullable<int>)resultset.GetParameterValue(8);
					NjPrincipalSid = (Nullable<Int64>)resultset.GetParameterValue(9);
					// Iid, the key and the SID are copied onto the instance before the error
					// check. After an insert, the caller can read the generated keys from the same
					// object it passed in.
					instance.Iid=Iid;
					instance.NlPrincipalId = NlPrincipalId;
					instance.NjPrincipalSid = NjPrincipalSid;
					// No result set is read here. The outcome of the change is carried only by the
					// output parameters and by the error check.
					DbDriver.CheckSQLException(resultset);
				}
            }
            catch (Exception ex)
            {
                // No value is returned from this method, so a failure can only reach the caller
                // through CheckSQLException.
                DbDriver.CheckSQLException(ex);
            }
		}

        /// <summary>
        ///  Volanie procedúry SG_T_PRINCIPAL_M
		///  - zmena na základe primárneho kľúča
		///  
        /// </summary>
        /// <param name="Oper">- Operácia
		///                      I - insert
		///                      U - update
		///                      D - delete
		///                      </param>
        /// <param name="FlagsM">- Režim DML:
		///                      E - ak záznam neexistuje, vráti error (1013)
		///                      </param>
        /// <param name="ThFrom">Časová platnosť (vziať z xml, inak systémový čas)</param>
		/// <param name="ThTo">Koniec časovej platnosti (vziať z xml, inak nekonečno)</param>
        /// <param name="Iid">Historický identifikátor spanu.</param>
		/// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="NlPrincipalId">Surogatny kluc</param>
        /// <param name="NjPrincipalSid">Unikatny nazov principala buď prihlasovacie meno, alebo názov aplikácie</param>
        /// <param name="SvPrincipalSid">Unikátny identifikator principala</param>
        /// <param name="UvPrincipalName">Unikátny identifikator v domene in case PRINCIPAL_SID is ambiguous</param>
        /// <param name="SvCallid">Call order idetifier which also captures another request details (callid;parameter1;parameter2;...).</param>
        /// <param name="Tid">Identifikátor transakcie.</param>
        [DbProcedure(SchemaName = "AAM", ProcedureName = "SG_T_PRINCIPAL_M")]
        public WSProcedureResultset SG_T_PRINCIPAL_M([DbParameter("OPER",         typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IOper),      true, ParameterDirection.Input)] Nullable<char> Oper, 
                                                     [DbParameter("FLAGS_M",      typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IFlagsM),     true, ParameterDirection.Input)] string FlagsM, 
                                                     [DbParameter("TH_FROM",      typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom),           true, ParameterDirection.Input)] Nullable<DateTime> ThFrom, 
                                                     [DbParameter("TH_TO",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo),             true, ParameterDirection.Input)] Nullable<DateTime> ThTo, 
                                                     [DbParameter("IID",          typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableIIDPropertyInterface.IIid),                     true, ParameterDirection.Output)] out Nullable<Int64> Iid, 
                                                     [DbParameter("ERROR",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IError),              true, ParameterDirection.Output)] out Nullable<int> Error, 
                                                     [DbParameter("PARAMS",       typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),              true, ParameterDirection.Output)] out string Params, 
                                                     [DbParameter("DEBUG",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),               true, ParameterDirection.Output)] out string Debug, 
                                                     [DbParameter("NL_PRINCIPAL_ID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.INlPrincipalId),  true, ParameterDirection.InputOutput)] ref Nullable<int> NlPrincipalId, 
                                                     [DbParameter("NJ_PRINCIPAL_SID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.INjPrincipalSid),  true, ParameterDirection.InputOutput)] ref Nullable<Int64> NjPrincipalSid, 
                                                     [DbParameter("SV_PRINCIPAL_SID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.ISvPrincipalSid),  true, ParameterDirection.Input)] string SvPrincipalSid, 
                                                     [DbParameter("UV_PRINCIPAL_NAME",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ITPrincipalPropertyInterface.IUvPrincipalName),  true, ParameterDirection.Input)] string UvPrincipalName, 
                                                     [DbParameter("SV_CALLID",    typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid),    true, ParameterDirection.Input)] string SvCallid, 
                                                     [DbParameter("TID",          typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid),          true, ParameterDirection.Input)] Nullable<Int64> Tid)
		{
            Iid = null;
            Error = null;
            Params = null;
            Debug = null;
            // This has the same positional contract as SG_T_PRINCIPAL_S. Oper, FlagsM, ThFrom and
            // ThTo are 0 to 3, so IID is 4 and the two key parameters are 8 and 9.
            MethodInfo mi = (MethodInfo)MethodBase.GetCurrentMethod();
            return ExecuteProcedure(mi, Oper, FlagsM, ThFrom, ThTo, Iid, Error, Params, Debug, NlPrincipalId, NjPrincipalSid, SvPrincipalSid, UvPrincipalName, SvCallid, Tid);
		}
        /// <summary>
        /// Volanie procedúry SP_GET_PRINCIPAL_ID
		///  - 
		///  
        /// </summary>
        /// <param name="SvPrincipalSid"></param>
        /// <param name="UvPrincipalName"></param>
        /// <param name="NlTidPrincipalId"> </param>
        /// <returns> 
        /// </returns>
        public void SpGetPrincipalIdAAM(TInitSST request)
        {
            Nullable<int> NlTidPrincipalId = null;
            // The SID and the name are passed only when marked Specified. When both are null, the
            // lookup depends entirely on how the procedure handles missing input.
            this.SpGetPrincipalIdAAM(request.SvPrincipalSidSpecified ? request.SvPrincipalSid : null, request.UvPrincipalNameSpecified ? request.UvPrincipalName : null, out NlTidPrincipalId);
            // The request is updated only when an id came back. A null result leaves any id the
            // request already held untouched, rather than clearing it.
            if (NlTidPrincipalId.HasValue)
            {
                request.NlTidPrincipalId = NlTidPrincipalId;
            }
        }

        /// <summary>
        /// Volanie procedúry SP_GET_PRINCIPAL_ID
		///  - 
		///  
        /// </summary>
        /// <param name="SvPrincipalSid"></param>
        /// <param name="UvPrincipalName"></param>
        /// <param name="NlTidPrincipalId"> </param>
        /// <returns> 
        /// </returns>
        public void SpGetPrincipalIdAAM(string SvPrincipalSid, string UvPrincipalName, out Nullable<int> NlTidPrincipalId)
		{
            Nullable<int> Error = null;
            string Params = null;
            string Debug = null;
            // The out parameter is assigned first so that it has a value on every path, including
            // when the procedure call throws and the exception is handled.
            NlTidPrincipalId = null;
            try
            {
               using (WSProcedureResultset resultset = SP_GET_PRINCIPAL_ID(out Error, out Params, out Debug, SvPrincipalSid, UvPrincipalName, out NlTidPrincipalId))
				{
					Error = (Nullable<int>)resultset.GetParameterValue(0);
					Params = (string)resultset.GetParameterValue(1);
					Debug = (string)resultset.GetParameterValue(2);
					// Index 5 is NL_TID_PRINCIPAL_ID, the last parameter. ERROR, PARAMS and DEBUG
					// take 0 to 2, and the two string inputs take 3 and 4.
					NlTidPrincipalId = (Nullable<int>)resultset.GetParameterValue(5);
					// The id is assigned before the check, so it is already set if
					// CheckSQLException raises an error.
					DbDriver.CheckSQLException(resultset);
				}
            }
            catch (Exception ex)
            {
                DbDriver.CheckSQLException(ex);
            }
		}
        /// <summary>
        ///  Volanie procedúry SP_GET_PRINCIPAL_ID
		///  - 
		///  
        /// </summary>
		/// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="SvPrincipalSid"></param>
        /// <param name="UvPrincipalName"></param>
        /// <param name="NlTidPrincipalId"> </param>
        /// <returns> 
        /// XML
        ///  typ: TPrincipalMessInfo
        /// </returns>
        [DbProcedure(SchemaName = "AAM", ProcedureName = "SP_GET_PRINCIPAL_ID")]
        public WSProcedureResultset SP_GET_PRINCIPAL_ID([DbParameter("ERROR",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out Nullable<int> Error, 
                                                     [DbParameter("PARAMS",       typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params, 
                                                     [DbParameter("DEBUG",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),  true, ParameterDirection.Output)] out string Debug, 
                                                     [DbParameter("SV_PRINCIPAL_SID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ISpGetPrincipalIdrequestPropertyInterface.ISvPrincipalSid),  true, ParameterDirection.Input)] string SvPrincipalSid, 
                                                     [DbParameter("UV_PRINCIPAL_NAME",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ISpGetPrincipalIdrequestPropertyInterface.IUvPrincipalName),  true, ParameterDirection.Input)] string UvPrincipalName, 
                                                     [DbParameter("NL_TID_PRINCIPAL_ID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ISpGetPrincipalIdrequestPropertyInterface.INlTidPrincipalId),  true, ParameterDirection.Output)] out Nullable<int> NlTidPrincipalId)
		{
            Error = null;
            Params = null;
            Debug = null;
            // Unlike the key in the SG calls, this id is Output only, so the value passed in is
            // always null and only the procedure sets it.
            NlTidPrincipalId = null;
            MethodInfo mi = (MethodInfo)MethodBase.GetCurrentMethod();
            // The argument order here must match the attributed signature, as in the other
            // procedure wrappers.
            return ExecuteProcedure(mi, Error, Params, Debug, SvPrincipalSid, UvPrincipalName, NlTidPrincipalId);
		}

        /// <summary>
        /// Volanie procedúry SP_GET_USER_INFO
		///  - 
		///  
        /// </summary>
        /// <param name="NlTidPrincipalId">Surogatny kluc (nie PRIMQRY)</param>
        public void SpGetUserInfoAAM(DBTIDProcedureAttributesSST request)
        {
            // The id goes to the procedure as InputOutput. An unspecified id is sent as null, and
            // the procedure may replace it.
            Nullable<int> NlTidPrincipalId = request.NlTidPrincipalIdSpecified ? request.NlTidPrincipalId : null;
            this.SpGetUserInfoAAM(ref NlTidPrincipalId);
            // As with the principal lookup, a null coming back does not erase the id already
            // stored on the request.
            if (NlTidPrincipalId.HasValue)
            {
                request.NlTidPrincipalId = NlTidPrincipalId;
            }
        }

        /// <summary>
        /// Volanie procedúry SP_GET_USER_INFO
		///  - 
		///  
        /// </summary>
        /// <param name="NlTidPrincipalId">Surogatny kluc (nie PRIMQRY)</param>
		public void SpGetUserInfoAAM(ref Nullable<int> NlTidPrincipalId)
		{
            Nullable<int> Error = null;
            string Params = null;
            string Debug = null;
            try
            {
               // The id is passed by ref all the way to the procedure call. The caller's variable
               // is then set again from the resultset below.
               using (WSProcedureResultset resultset = SP_GET_USER_INFO(out Error, out Params, out Debug, ref NlTidPrincipalId))
				{
					Error = (Nullable<int>)resultset.GetParameterValue(0);
					Params = (string)resultset.GetParameterValue(1);
					Debug = (string)resultset.GetParameterValue(2);
					// Index 3 is the InputOutput id after the three standard error outputs. This
					// value replaces the one the caller passed in.
					NlTidPrincipalId = (Nullable<int>)resultset.GetParameterValue(3);
					// The error check runs after the id has been copied into the caller's
					// variable, so the variable holds the returned value even when an error is
					// raised.
					DbDriver.CheckSQLException(resultset);
				}
            }
            catch (Exception ex)
            {
                // If CheckSQLException does not throw, the ref id keeps whatever value it held
                // when the exception occurred.
                DbDriver.CheckSQLException(ex);
            }
		}
        /// <summary>
        ///  Volanie procedúry SP_GET_USER_INFO
		///  - 
		///  
        /// </summary>
        /// <param name="Error">Kód chyby. Ak 0 - všetko je OK.</param>
        /// <param name="Params">Parametre chyby. V pracovnom režime môže byť null.</param>
        /// <param name="Debug">Debug informácie, lena falš DEBUG flag</param>
        /// <param name="NlTidPrincipalId">Surogatny kluc (nie PRIMQRY)</param>
        /// <returns> 
        /// XML
        ///  typ: TPrincipalPlacelockInfo
        /// </returns>
        [DbProcedure(SchemaName = "AAM", ProcedureName = "SP_GET_USER_INFO")]
        public WSProcedureResultset SP_GET_USER_INFO([DbParameter("ERROR",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out Nullable<int> Error, 
                                                     [DbParameter("PARAMS",       typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params, 
                                                     [DbParameter("DEBUG",        typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),  true, ParameterDirection.Output)] out string Debug, 
                                                     [DbParameter("NL_TID_PRINCIPAL_ID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.AAM.ISpGetUserInforequestPropertyInterface.INlTidPrincipalId),  true, ParameterDirection.InputOutput)] ref Nullable<int> NlTidPrincipalId)
		{
            // NlTidPrincipalId is not reset here because it is a ref parameter, and its incoming
            // value is the input the procedure needs.
            Error = null;
            Params = null;
            Debug = null;
            MethodInfo mi = (MethodInfo)MethodBase.GetCurrentMethod();
            // Error, Params and Debug are passed as nulls. They only reserve the output positions
            // 0 to 2.
            return ExecuteProcedure(mi, Error, Params, Debug, NlTidPrincipalId);
		}

        #endregion //AAMComponent methods

  	}

}
