namespace Weltetra.WSFramework.Attributes
{
    // Framework property types that PropertyTypeAttribute names. Each stands for one CLR type;
    // IRecordType stands for a complex property that holds one record.

    /// <summary>string</summary>
    public interface IStringType
    {
    }

    /// <summary>bool?</summary>
    public interface IBooleanType
    {
    }

    /// <summary>DateTime?</summary>
    public interface IDateTimeType
    {
    }

    /// <summary>int?</summary>
    public interface IIntType
    {
    }

    /// <summary>decimal?</summary>
    public interface IDecimalType
    {
    }

    /// <summary>long?</summary>
    public interface ILongType
    {
    }

    /// <summary>short?</summary>
    public interface IShortType
    {
    }

    /// <summary>float?</summary>
    public interface IFloatType
    {
    }

    /// <summary>double?</summary>
    public interface IDoubleType
    {
    }

    /// <summary>byte?</summary>
    public interface IByteType
    {
    }

    /// <summary>char?</summary>
    public interface ICharType
    {
    }

    /// <summary>any enum</summary>
    public interface IEnumType
    {
    }

    /// <summary>ulong?</summary>
    public interface IUnsignedLongType
    {
    }

    /// <summary>uint?</summary>
    public interface IUnsignedIntType
    {
    }

    /// <summary>ushort?</summary>
    public interface IUnsignedShortType
    {
    }

    /// <summary>Guid?</summary>
    public interface IGuidType
    {
    }

    /// <summary>byte[]</summary>
    public interface IBinaryType
    {
    }

    /// <summary>One record (not a list)</summary>
    public interface IRecordType
    {
    }
}
