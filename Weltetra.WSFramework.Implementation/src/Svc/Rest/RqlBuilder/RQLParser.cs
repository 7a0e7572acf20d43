using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.WSFramework.Interface;
namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
	/// <summary>
	/// Helper provadi vsechny operace s RQL, bud vytvori stromovou strukturu, vytvori jeden krok jako casti RQL
	/// nebo vytvoreni entity podminek z RQL
	/// </summary>
	public class RQLParser 
	{
		#region Fileds
		private string query;
		private Term topTerm;
		#endregion


		#region Constructor
		public RQLParser(){

		}

		public RQLParser(string url){
			query = GetQueryFromUrl(url);
			// The query is parsed at construction, so an invalid query fails here and not later.
			topTerm = RQLtoTermTree(query);
		}
		#endregion


		#region Public Methods

		/// <summary>
		/// Vytvoreni parse stromu
		/// </summary>
		public Term RQLtoTermTree(string query){

			FreeRQLParser parser = new FreeRQLParser();
			return (Term)parser.Parse(query, null);

		}

		/// <summary>
		/// Pro RQL, ktere nejsou v normalni DNF, je aplikovano pravidlo ( A | B ) & C = ( A & C ) | ( B & C )
		/// </summary>
		public List<T> RQLtoDNF<T>(string url)
		{
            RqlToDnfParser RqlParserDnf = new RqlToDnfParser();
			Expr expressions = RqlParserDnf.ParseQuery(GetQueryFromUrl(url));

            return ReflectHelper.CreateConditionList<T>(expressions);
		}

		/// <summary>
		/// Metoda slouzi pro vytvoreni entity podminek z RQL, parametr je 
		/// </summary>
		/// <typeparam name="T">Entita RQL</typeparam>
		/// <param name="query">RQL dotaz viz dale</param>
		public T RQLtoConditionEntity<T>(string query)
		{
			RqlToDnfParser RqlParserDnf = new RqlToDnfParser();
			Expr expressions = RqlParserDnf.ParseQuery(query);
			return ReflectHelper.CreateConditionEntity<T>(expressions);

		}

        /// <summary>
        /// Metoda slouzi pro vytvoreni entity podminek z RQL, parametr je 
        /// </summary>
        /// <typeparam name="T">Entita RQL</typeparam>
        /// <param name="r">RQL dotaz jako interface</param>
        public T RQLtoConditionEntity<T>(IRql r)
        {
            return ReflectHelper.CreateConditionEntity<T>(r);

        }

		/// <summary>
		/// Metoda vrati hodnotu true nebo false podle zda je RQL v DNF
		/// </summary>
		public static bool IsQueryDnf(string query) {
			return RqlToDnfParser.IsDnf(query);
		}

		/// <summary>
		/// Metoda vrati RQL dotaz ktery je za ?
		/// </summary>
		public string GetQueryFromUrl(string url){
			// A URL without '?' gives an empty query; a null url throws NullReferenceException.
			if(!url.Contains("?"))
			{
				return "";
			}
			// Everything after the first '?' is kept, e.g. "svc/items?eq(a,1)" gives "eq(a,1)".
			return url.Substring(url.IndexOf("?")+1);
		}
		#endregion
	}
}
