using System;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// IWSScheduledJobService - metoha pre vytvorenie odloženého procesu (jobu, naplánovanej úlohy)
    /// </summary>
    public interface IWSScheduledJobService:IWSClusterSyncNotify
    {
        /// <summary>
        /// vytvorenie odloženého procesu (jobu, naplánovanej úlohy)
        /// </summary>
        /// <param name="jobName">jobName - používateľom zadefinované meno, pod ktorým sa proces identifikuje</param>
        /// <param name="guid">GUID - vyjadruje cestu k metóde, ktorá sa má vykonať - môže obsahovať aj triedu a modul</param>
        /// <param name="runAt">runAt - dátum pri ktorom sa má proces spustiť</param>
        /// <param name="cronSchenduler">cronSchenduler - CronTab výraz pre zadanie času a dátumu spustenia procesu</param>
        /// <param name="dataIn">dataIn - string s akýmikoľvej dátami, ktoré si môže používateľ uložiť ako vstupný parameter</param>
        /// <param name="runOnlyOnce">runOnlyOnce - parameter hovoriaci o tom, či sa má job uchovať po spuste</param>
        /// <returns>odkladaný proces - IWSScheduledJob, ktorý je naplnený zadanými dátami</returns>
        IWSScheduledJob CreateJob(string jobName, Guid guid, DateTime? runAt, string cronSchenduler, string dataIn, bool runOnlyOnce);
    }
}
