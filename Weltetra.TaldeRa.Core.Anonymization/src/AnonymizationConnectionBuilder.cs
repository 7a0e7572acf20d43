/*
 * Builds an Entity Framework connection to the TaldeRa_Anonymization database on a caller-named
 * SQL Server, using Windows integrated security and the AnonymizationModel metadata. The result
 * can be passed to Anonymize.TryGetUser to resolve logins on a server other than the configured
 * default.
 */
using System;
using System.Data.EntityClient;

namespace Weltetra.TaldeRa.Core.Anonymization {

    public static class AnonymizationConnectionBuilder {

        public static EntityConnection BuildConnection(string serverName) {
            if (serverName == null)
                throw new ArgumentNullException("serverName");
            // Null is checked first so it gets ArgumentNullException; an empty or blank name such
            // as "  " gets ArgumentException.
            if (string.IsNullOrWhiteSpace(serverName))
                throw new ArgumentException("serverName is empty or contains only whitespaces");
            var entityConnectionStringBuilder = new EntityConnectionStringBuilder {
                ConnectionString = string.Format("metadata=res://*/AnonymizationModel.csdl|res://*/AnonymizationModel.ssdl|res://*/AnonymizationModel.msl;provider=System.Data.SqlClient;provider connection string='data source={0};initial catalog=TaldeRa_Anonymization;integrated security=True;multipleactiveresultsets=True;App=EntityFramework'", serverName)
            };
            return new EntityConnection(entityConnectionStringBuilder.ToString());
        }
    }
}
