/*
 * Parses an RQL query string with FreeRQLParser into a Term tree and flattens it into
 * dictionaries, each keyed by a leaf term's first argument as text and holding its second argument
 * unchanged as the value. ParseRqlToMap reads the pair terms directly under the top term, while
 * ParseRqlToList reads groups of pairs under the top term's first argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
	/// <summary>
	/// Helper slouzi bezne rest sluzby k vytvoreni map a list entit pro dalsi zpracovani
	/// </summary>
    public class RqlParserHelper
    {
		/// <summary>
		/// Metoda vytvori mapu, klicem je nazev atributu a jemu je pridelena hodnota
		/// </summary>
        public static Dictionary<string, Object> ParseRqlToMap(String query)
        {
            FreeRQLParser parser = new FreeRQLParser();

            Term topTerm = (Term)parser.Parse(query, null);

            Dictionary<string, object> attributeValues = new Dictionary<string, object>();
            foreach (object obj in topTerm.Args)
            {
                Term termOper = (Term)obj;
                // Every child must be a Term with at least two arguments, or the cast or ElementAt
                // throws; a repeated attribute name makes Add throw.
                attributeValues.Add(termOper.Args.ElementAt(0).ToString(), termOper.Args.ElementAt(1));
            }
           
            return attributeValues;
        }

        public static List<Dictionary<string, Object>> ParseRqlToList(String query)
        {
            List<Dictionary<string, Object>> list = new List<Dictionary<string,object>>();

            FreeRQLParser parser = new FreeRQLParser();

            Term term = (Term)parser.Parse(query, null);

            term = (Term)term.Args.ElementAt(0);
            // The first argument is dropped so that only the remaining arguments are read as
            // attribute groups, each becoming one dictionary.
            term.Args.RemoveFirst();

            foreach (var attribs in term.Args)
            {
                var attrs = (Term)attribs;
                Dictionary<string,object> map = new Dictionary<string,object>();
                foreach (var attr in attrs.Args)
                {
                    var attrc = (Term)attr;
                    // A key repeated within one group throws, but separate groups may repeat keys
                    // because each group gets its own dictionary.
                    map.Add(attrc.Args.ElementAt(0).ToString(), attrc.Args.ElementAt(1));
                }
                list.Add(map);
            }

            return list;
        }
    }
}
