/*
 * Carries the description of one component type as a serializable data contract, with each field
 * marked as a data member so the whole record travels when serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.Component.Interfaces
{
    [DataContract(Namespace = "http://schemas.example/components/dataContracts")]
    public class ComponentInfo
    {
        [DataMember]
        public String GUID;
        [DataMember]
        public String Version;
        [DataMember]
        public String TypeFullName;
        [DataMember]
        public String AssemblyFullName;
        [DataMember]
        public IList<String> ImplementedTypes;
        [DataMember]
        public IList<String> ImplementedInterfaces;
        [DataMember]
        public IList<String> Categories;
        [DataMember]
        public String Alias;

        /// <summary>
        /// Printing shows only the type's full name.
        /// </summary>
        public override String ToString()
        {
            return TypeFullName;
        }
    }
}
