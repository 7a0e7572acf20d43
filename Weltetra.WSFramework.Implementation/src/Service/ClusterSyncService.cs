using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;

namespace WelteTra.WSFramework.Service
{
    /// <summary>
    /// Implements the cluster synchronization registry.
    /// </summary>
    [Component]
    public class ClusterSyncService : IService, IWSClusterSyncService, IWSClusterSyncServiceInternal
    {
         #region Members

        /// <summary>
        /// Mutual exclusion.
        /// </summary>
        protected static object _sync = new object();

        /// <summary>
        /// The recipients.
        /// </summary>
        private Dictionary<string, List<IWSClusterSyncNotify>> _recipients =
            new Dictionary<string, List<IWSClusterSyncNotify>>();

        /// <summary>
        /// The register status.
        /// </summary>
        private Dictionary<string, RegisterStatus> _registerStatus = new Dictionary<string, RegisterStatus>();

        /// <summary>
        /// The counter.
        /// </summary>
        private long _counter = long.MinValue;

        /// <summary>
        /// if true, sync points were already read from database
        /// </summary>
        private bool _initialized = false;

        #endregion Members

        /// <summary>
        /// Gets the counter (virtual global timestamp).
        /// </summary>
        public long Counter
        {
            get
            {
                lock (_sync)
                {
                    return _counter;
                }
            }
        }

        /// <summary>
        /// Update sync points from outer source (typically obtained from the database).
        /// </summary>
        /// <param name="synchPointList">A list of sync points.</param>
        public void UpdateSynchPoints(IList<IWSSynchPoint> synchPointList)
        {
            // A null or empty list changes nothing and triggers no notification.
            if (synchPointList == null || synchPointList.Count == 0)
            {
                return;
            }
            
            long maxValue;
            
            // The counter, status table and recipient lists are read and written only under _sync.
            // CheckRegisterChange is called inside this lock, so recipient callbacks run while it
            // is held.
            lock (_sync)
            {
                maxValue = _counter;

                //update the register status table for sync points
                foreach (var sp in synchPointList)
                {
                    string name = sp.SvName;
                    // NjCounter is nullable; a missing value throws here.
                    long newCounter = sp.NjCounter.Value;
                    string owner = sp.SvOwner;
                    
                    if (newCounter > maxValue)
                    {
                        maxValue = newCounter;
                    }

                    RegisterStatus rs;
                    if (!_registerStatus.TryGetValue(name, out rs))
                    {
                        _registerStatus.Add(name, new RegisterStatus(newCounter, true, owner));
                    }
                    else
                    {
                        // After initialisation, a known register with no forward move is marked
                        // not updated; a register whose counter moved forward is marked updated.
                        if (newCounter <= rs.Counter && _initialized)
                        {
                            rs.Updated = false;
                        }
                        else
                        {
                            rs.Updated = true;
                        }

                        rs.Counter = newCounter;
                        rs.Owner = owner;
                    }
                }

                //set global counter with MAX value
                if (_counter < maxValue)
                {
                    _counter = maxValue;
                    CheckRegisterChange();
                }
            }
        }

        /// <summary>
        /// Notifies the recipients.
        /// </summary>
        /// <param name="changedRegisters">The changed registers.</param>
        protected void NotifyRecipients(List<string> changedRegisters)
        {
            //find unique subscribers
            var subscribers = new Dictionary<IWSClusterSyncNotify, List<string>>();
            foreach (string name in changedRegisters)
            {
                //get all registered recipients for register
                List<IWSClusterSyncNotify> recipients = _recipients[name];
                foreach (IWSClusterSyncNotify recipient in recipients)
                {
                    List<string> registers;
                    if (subscribers.TryGetValue(recipient, out registers))
                    {
                        registers.Add(name); //new register for recipient
                    }
                    else
                    {
                        registers = new List<string>();
                        registers.Add(name);
                        subscribers.Add(recipient, registers); 
                    }
                }
            }

            //notify all
            foreach (KeyValuePair<IWSClusterSyncNotify, List<string>> item in subscribers)
            {
                item.Key.OnSyncPointChange(item.Value);
            }
        }

        /// <summary>
        /// Sets the start counter for a register.
        /// </summary>
        /// <param name="name">The register name.</param>
        /// <param name="options">The options.</param>
        public void SetSyncPoint(string name, WSClusterSyncNotifyOptions options)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // The owner key is "machine_pid". A one-character prefix marks the notify option, and
            // CheckRegisterChange reads that prefix back.
            string owner = string.Format("{0}_{1}", Environment.MachineName, Process.GetCurrentProcess().Id);

            switch (options)
            {
                case WSClusterSyncNotifyOptions.OnlyThisServer:
                    owner = "#" + owner;
                    break;
                case WSClusterSyncNotifyOptions.AllExceptServer:
                    owner = "!" + owner;
                    break;
                case WSClusterSyncNotifyOptions.AllExceptProcess:
                    owner = "$" + owner;
                    break;
            }

            WeltetraWSFrameworkNGDataContext context =
                WSTransactionContext.GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();

            // Written through the current transaction's data context, so the point only takes
            // effect with that transaction.
            context.SpSetSynchPointSST(name, owner);
        }

        /// <summary>
        /// Check changes registers and notify if some recipient is set
        /// </summary>
        private void CheckRegisterChange()
        {
            //check all registers and notify for recipients
            List<string> changedRegisters = new List<string>();
                
            foreach (var item in _registerStatus)
            {
                if (item.Value.Updated && _recipients.ContainsKey(item.Key))
                {
                    var notify = false;
                    // The owner must be at least one character long; an empty owner throws here.
                    var option = item.Value.Owner.Substring(0, 1);
                    var owner = item.Value.Owner.Substring(1);
                    var currentCluster = string.Format("{0}_{1}", Environment.MachineName, Process.GetCurrentProcess().Id);
                    // The owner's machine: its key without the "_pid" end.
                    var ownerServer = owner.Substring(0, Math.Max(0, owner.LastIndexOf('_')));

                    switch (option)
                    {
                        case "#": // Options.OnlyThisServer
                            // Notifies only when the owner is a process of this machine.
                            if (Environment.MachineName == ownerServer)
                            {
                                notify = true;
                            }
                            break;
                        case "!": // Options.AllExceptServer
                            // Notifies only when the owner is on another machine.
                            if (Environment.MachineName != ownerServer)
                            {
                                notify = true;
                            }
                            break;
                        case "$": // Options.AllExceptProcess
                            // Notifies only when the owner differs from this machine and process
                            // key.
                            if (currentCluster != owner)
                            {
                                notify = true;
                            }
                            break;
                    }

                    if (notify)
                    {
                        changedRegisters.Add(item.Key);
                        // Clearing the flag stops the same change being reported twice.
                        item.Value.Updated = false;
                    }
                }
            }

            if (changedRegisters.Count > 0)
            {
                NotifyRecipients(changedRegisters);
            }
        }

        /// <summary>
        /// Subscribe a recipient to register notification.
        /// </summary>
        /// <param name="registerName">Name of the register.</param>
        /// <param name="recipient">The recipient.</param>
        public void SubscribeRecipient(string registerName, IWSClusterSyncNotify recipient)
        {
            if (registerName == null)
            {
                throw new ArgumentNullException("registerName");
            }

            lock (_sync)
            {
                List<IWSClusterSyncNotify> recipients;

                if (_recipients.TryGetValue(registerName, out recipients))
                {
                    // A recipient appears at most once per register.
                    if (!recipients.Contains(recipient))
                    {
                        recipients.Add(recipient);
                    }
                }
                else
                {
                    recipients = new List<IWSClusterSyncNotify>();
                    recipients.Add(recipient);
                    _recipients.Add(registerName, recipients);
                }
            }
        }

        /// <summary>
        /// Subscribe a recipient to register notification.
        /// </summary>
        /// <param name="registerNames">Names of the registers.</param>
        /// <param name="recipient">The recipient.</param>
        public void SubscribeRecipient(IEnumerable<string> registerNames, IWSClusterSyncNotify recipient)
        {
            foreach (string registerName in registerNames)
            {
                SubscribeRecipient(registerName, recipient);
            }
        }

        /// <summary>
        /// Unsubscribe a recipient.
        /// </summary>
        /// <param name="registerName">Name of the register.</param>
        /// <param name="recipient">A recipient.</param>
        public void UnsubscribeRecipient(string registerName, IWSClusterSyncNotify recipient)
        {
            if (registerName == null)
            {
                throw new ArgumentNullException("registerName");
            }

            lock (_sync)
            {
                List<IWSClusterSyncNotify> recipients;

                if (_recipients.TryGetValue(registerName, out recipients) && recipients.Contains(recipient))
                {
                    recipients.Remove(recipient);

                    if (recipients.Count == 0)
                    {
                        // Empty lists are removed so that ContainsKey in CheckRegisterChange means
                        // at least one recipient exists.
                        _recipients.Remove(registerName);
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribe a recipient.
        /// </summary>
        /// <param name="registerNames">Names of the registers.</param>
        /// <param name="recipient">A recipient.</param>
        public void UnsubscribeRecipient(IEnumerable<string> registerNames, IWSClusterSyncNotify recipient)
        {
            foreach (string registerName in registerNames)
            {
                UnsubscribeRecipient(registerName, recipient);
            }
        }

        /// <summary>
        /// Unsubscribe a recipient from all registers.
        /// </summary>
        /// <param name="recipient">A recipient.</param>
        public void UnsubscribeRecipient(IWSClusterSyncNotify recipient)
        {
            // The keys are copied first because unsubscribing can remove entries from _recipients
            // while they are iterated.
            foreach (string registerName in new List<string>(_recipients.Keys))
            {
                UnsubscribeRecipient(registerName, recipient);
            }
        }


        #region IService

        /// <summary>
        /// Starts the service.
        /// </summary>
        public void StartService()
        {
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public void StopService()
        {
        }

        #endregion IService

    }
}
