/*
 * Builds condition entity objects by reflection from parsed RQL trees, given either as nested Expr
 * nodes or as ITerm nodes. Each leaf node carries a property name and a value string. SetterCall
 * finds that property and its meta info, converts the string with StringToAnything, assigns it,
 * and records the leaf's operator on the entity through CommonEntityBase. CreateConditionList
 * makes one entity per child of the first node under the root. The CreateConditionEntity overloads
 * fold every leaf of a tree, recursing into nested nodes, into a single entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using Weltetra.Gems.Trace;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    /// <summary>
    /// Pomocna metoda na vytvaranie instancii spravnych objektov
    /// </summary>
    public class ReflectHelper
    {
        #region Functions

        /// <summary>
        /// Pomocna metoda na vytovrenie ConditionListu z Rql
        /// </summary>
        /// <typeparam name="T">Trieda entity</typeparam>
        /// <param name="expr">RQL Expression</param>
        /// <returns>Condition List</returns>
        public static List<T> CreateConditionList<T>( Expr expr )
        {
            List<T> list = new List<T>();
            // Only the first element of expr.data is read; it must be an Expr whose children are
            // the individual conditions, otherwise the cast throws.
            var root = (Expr)expr.data[0];
            foreach (var item in root.data)
            {
                try
                {
                    var itemExpr = (Expr)item;
                    // An empty child is skipped, so it adds no entity and the list can be shorter
                    // than root.data.
                    if (itemExpr.data.Count() == 0) continue;

                    // The first constructor reflection returns is invoked with no arguments, so it
                    // must be parameterless or the call throws.
                    T condObj = (T)typeof( T ).GetConstructors()[0].Invoke( null );
                    // Each child of an And node is a leaf set on the same entity, so
                    // and(eq(a,1),gt(b,2)) yields one entity with a and b set, each with its own
                    // operator.
                    if( itemExpr._operator == SqlOperatorEnum.And ) {
                        foreach( var innerItem in itemExpr.data ) {
                            var innerItemExpr = (Expr)innerItem;
                            ReflectHelper.SetterCall( condObj, (String)innerItemExpr.data[0], (String)innerItemExpr.data[1], innerItemExpr._operator );
                        }
                    } else {
                        // A non-And node is treated as a leaf whose data[0] and data[1] must be
                        // strings; any other type fails the cast.
                        ReflectHelper.SetterCall( condObj, (String)itemExpr.data[0], (String)itemExpr.data[1], itemExpr._operator );
                    }
                    list.Add( condObj );
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a plain Exception with only the message, so
                    // callers lose the original type, such as ArgumentException from SetterCall.
                    throw new Exception( ex.Message );
                }
            }
            return list;
        }

        /// <summary>
        /// Pomocna metoda na vytovrenie entity z Rql
        /// </summary>
        /// <typeparam name="T">Trieda entity</typeparam>
        /// <param name="expr">RQL Expression</param>
        /// <returns>Entita</returns>
        public static T CreateConditionEntity<T>( Expr expr )
        {
            Expr root = (Expr)expr.data[0];
            // The private overload walks expr itself, not root, so every child of expr is visited.
            T condObj = (T)typeof(T).GetConstructors()[0].Invoke(null);
            return CreateConditionEntity<T>(expr, condObj);
        }

        /// <summary>
        /// Vytvori entitu v z RQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr">Expression</param>
        /// <param name="condObj">Nova entita</param>
        private static T CreateConditionEntity<T>( Expr expr, T condObj )
        {
            // Depth-first walk threading one entity through the recursion; a later leaf naming the
            // same property overwrites the earlier value and operator.
            foreach( var item in expr.data ) {
                try {
                    var itemExpr = (Expr)item;
                    if( itemExpr.data.Count() == 0 ) continue;

                    // A node is a leaf when its first datum's runtime type is not Expr; name and
                    // value are taken with ToString, so non-string values are accepted here.
                    if( !itemExpr.data[0].GetType().IsAssignableFrom( typeof( Expr ) ) ) {
                        SetterCall( condObj, itemExpr.data[0].ToString(), itemExpr.data[1].ToString(), itemExpr._operator );
                    } else {
                        // For a nested node only its leaves reach the entity; the nesting node's
                        // own operator is not recorded.
                        condObj = CreateConditionEntity<T>( itemExpr, condObj );
                    }
                } catch( Exception ex ) {
                    throw new Exception( ex.Message );
                }
            }

            return condObj;
        }

        /// <summary>
        /// Vytvori entitu v z RQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rql">RQL</param>
        public static T CreateConditionEntity<T>( IRql rql )
        {
            // Same constructor rule as above: the first constructor must take no parameters.
            T condObj = (T)typeof( T ).GetConstructors()[0].Invoke( null );
            // The walk starts at the top term returned by ToTerms.
            return CreateConditionEntity<T>( rql.ToTerms(), condObj );
        }

        /// <summary>
        /// Vytvori entitu v z RQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="term">Term</param>
        /// <param name="condObj">Nova entita</param>
        private static T CreateConditionEntity<T>( ITerm term, T condObj )
        {
            // Each argument is cast to ITerm, so any other argument shape throws.
            foreach( ITerm item in term.Args ) {
                try {
                    // Terms with no arguments are skipped and set nothing.
                    if( item.Args.Count() == 0 ) continue;

                    // The leaf test matches the Expr walk, but the operator string is the term's
                    // Name rather than a separate field.
                    if( !item.Args.ElementAt(0).GetType().IsAssignableFrom( typeof( Term ) ) ) {
                        SetterCall( condObj, item.Args.ElementAt(0).ToString(), item.Args.ElementAt(1).ToString(), item.Name );
                    } else {
                        // Nested terms are folded into the same entity, and the returned reference
                        // replaces condObj.
                        condObj = CreateConditionEntity<T>( item, condObj );
                    }
                }
                catch( Exception ex ) {
                    throw new Exception( ex.Message );
                }
            }

            return condObj;
        }

        /// <summary>
        /// Metoda na nastavenie hodnoty properte v classe
        /// </summary>
        /// <typeparam name="T">Trieda ktora obsahuje danu property.</typeparam>
        /// <param name="target">Trieda ktora obsahuje danu property.</param>
        /// <param name="fieldName">Nazov property</param>
        /// <param name="valueString">Hodnota</param>
        /// <param name="_operator">Operator</param>
        private static void SetterCall<T>( T target, String fieldName, String valueString, String _operator )
        {
            // The meta-info service is resolved from the component registry on every call.
            IWSMetaInfoCacheService wsMetaInfoCacheService = ((IComponentAPI)ComponentRegistryStorage.Instance).GetService<IWSMetaInfoCacheService>();

            Type targetClass = target.GetType();
            // GetProperty matches a public property by exact, case-sensitive name.
            PropertyInfo property = targetClass.GetProperty(fieldName);
            var targetMetaInfo = wsMetaInfoCacheService.GetMetaInfo(target.GetType());
            // The entity type's meta info must also describe fieldName; both lookups are required
            // below.
            var propertyMetaInfo = targetMetaInfo.GetPropertyMetaInfo(fieldName);

            // If either the reflection property or its meta info is missing, the value is not set
            // and an ArgumentException is thrown.
            if (property != null && propertyMetaInfo!=null)
            {
                // The conversion is chosen by the property's declared type, so an int? property
                // receives null for unparsable text instead of an exception.
                Object value = ReflectHelper.StringToAnything(valueString, property.PropertyType);
                // After assignment the operator is stored under the meta-info Name, which is not
                // necessarily the same as fieldName.
                property.SetValue(target, value, null);      
                (target as CommonEntityBase).SetOperator(propertyMetaInfo.Name, new SqlOperatorEnum( _operator ));
            }
            else
            {
                throw new ArgumentException("Property with name \"" + fieldName + "\" was not found on class " + target);
            }
        }

        /// <summary>
        /// Pomocna metoda na konstruovanie nazvu property ktory bude pouzity.
        /// </summary>
        /// <param name="fieldName">Nazov zaznamu ktory bol definovany.</param>
        /// <returns>Nazov funkcie.</returns>
        private static String ConstructMethodName(String fieldName)
        {
            // Uppercases the first character only: "price" becomes "Price"; an empty string makes
            // Substring throw.
            return fieldName.Substring(0,1).ToUpper() + fieldName.Substring(1);
        }

        /// <summary>
        /// Metoda na ziskanie metody z classy pomocou jej nazvu a objektu classy.
        /// </summary>
        /// <typeparam name="T">Object classy.</typeparam>
        /// <param name="methodName">Nazov metody.</param>
        /// <param name="targetClass">Object classy.</param>
        /// <returns>Metoda.</returns>
        private static MethodInfo GetMethodByName<T>(String methodName, T targetClass)
        {
            Type tmpClass = targetClass.GetType();
            try
            {
                // GetMethod returns null when no public method has this name and throws when the
                // name is overloaded; that exception is rewrapped below.
                MethodInfo method = tmpClass.GetMethod( methodName );
                return method;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Metoda na prevod pomocou metody na ziskanie spravneho objektu ktory je reprezentovany stringom.
        /// </summary>
        /// <param name="valueString">String hodnota ktora reprezentuje</param>
        /// <param name="classType">Trieda objektu</param>
        /// <returns></returns>
        private static Object StringToAnything(String valueString, Type classType)
        {
            try
            {
                // Dispatch uses exact type equality, so enums and any type not listed fall through
                // to the unsupported branch.
                if (typeof(String) == classType)
                {
                    // Strings are returned unchanged, including empty ones.
                    return valueString;
                }
                if (typeof(Boolean) == classType)
                {
                    // Non-nullable types use Parse, so malformed input throws. Numbers and dates
                    // are parsed with the current culture, except Double, Decimal and Single, which use the
                    // invariant culture.
                    return Boolean.Parse(valueString);
                }
                if (typeof(Int16) == classType)
                {
                    return Int16.Parse(valueString);
                }
                if (typeof(Int32) == classType)
                {
                    return Int32.Parse(valueString);
                }
                if (typeof(Double) == classType)
                {
                    // With the invariant culture, "1.5" parses as one and a half whatever the
                    // server culture is.
                    return Double.Parse(valueString, CultureInfo.InvariantCulture);
                }
                if (typeof(Int64) == classType)
                {
                    return Int64.Parse(valueString);
                }
                if (typeof(Decimal) == classType)
                {
                    return Decimal.Parse(valueString, CultureInfo.InvariantCulture);
                }
                if (typeof(Single) == classType)
                {
                    return Single.Parse(valueString, CultureInfo.InvariantCulture);
                }
                if (typeof(DateTime) == classType)
                {
                    return DateTime.Parse(valueString);
                }
                // Nullable targets use TryParse, so invalid or empty text yields null instead of
                // throwing; "abc" for Boolean? gives null.
                if (typeof(Boolean?) == classType)
                {
                    Boolean result;
                    var success = Boolean.TryParse(valueString, out result);
                    return success ? result : default(Boolean?);
                }
                if (typeof(Int16?) == classType)
                {
                    Int16 result;
                    var success = Int16.TryParse(valueString, out result);
                    return success ? result : default(Int16?);
                }
                if (typeof(Int32?) == classType)
                {
                    int result;
                    var success = Int32.TryParse(valueString, out result);
                    return success ? result : default(Int32?);
                }
                if (typeof(Double?) == classType)
                {
                    double result;
                    // Float plus AllowThousands in the invariant culture accepts "1,234.5" as
                    // 1234.5 and exponents such as "1e3".
                    var success = Double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
                    return success ? result : default(Double?);
                }
                if (typeof(Int64?) == classType)
                {
                    long result;
                    var success = Int64.TryParse(valueString, out result);
                    return success ? result : default(Int64?);
                }
                if (typeof(Decimal?) == classType)
                {
                    decimal result;
                    // NumberStyles.Number allows sign, thousands separators and a decimal point
                    // but no exponent, so "1e3" gives null.
                    var success = Decimal.TryParse(valueString, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
                    return success ? result : default(Decimal?);
                }
                if (typeof(Single?) == classType)
                {
                    float result;
                    var success = Single.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
                    return success ? result : default(Single?);
                }
                if (typeof(DateTime?) == classType)
                {
                    DateTime result;
                    // Nullable dates parse with the current culture, like the non-nullable branch.
                    var success = DateTime.TryParse(valueString, out result);
                    return success ? result : default(DateTime?);
                }
                // This exception is caught by the handler below, so callers see the "Can't
                // convert" message with this one as the inner exception.
                throw new ArgumentException("Unsupported type of class: " + classType);
            }
            catch (Exception ex)
            {
                // Every failure, including FormatException and OverflowException from Parse,
                // becomes an ArgumentException that keeps the cause as its inner exception.
                throw new ArgumentException("Can't convert string to " + classType, ex);
            }
        }

        #endregion
    }
}
