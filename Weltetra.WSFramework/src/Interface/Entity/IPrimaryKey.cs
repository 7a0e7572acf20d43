/*
 * An entity's primary key, held both as an object and as a string Pk, each marked as a shared
 * member property.
 */
using Weltetra.WSFramework.Attributes;
namespace Weltetra.WSFramework.Interface.Entity
{
    public interface IPrimaryKey
    {        
        [SharedMemberProperty]            
        object PrimaryKey
        {
            get;
            set;
        }
        
        [SharedMemberProperty]            
        string Pk
        {
            get;
            set;
        }
    }
}
