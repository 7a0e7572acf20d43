using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// IWsScheduledJob - interface odkladaného procesu
    /// </summary>
    public interface IWSScheduledJob
    {
        /// <summary>
        /// NjJobId
        /// </summary>
        /// <value><c>long</c> - primary key záznamu odkladaného procesu</value>
        long? NjJobId { get; set;}

        /// <summary>
        /// TsRunAt
        /// </summary>
        /// <value><c>System.DateTime</c>čas, v ktorom sa má odkladaný proces spustiť</value>
        DateTime? TsRunAt {get;set;}

        /// <summary>
        /// UvUserDataIn
        /// </summary>
        /// <value><c>string</c> dáta, ktoré sa používateľ rozhodne uchovať (vo forme 'StringData')</value>
        string UvUserDataIn { get; set; }


    }
}
