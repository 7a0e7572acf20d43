/*
 * Holds the mutable state that ClusterSyncService keeps for each register name: the last counter
 * seen, whether the register is flagged for notification, and the owner string, whose first
 * character is an option marker.
 */
namespace WelteTra.WSFramework.Service
{
    class RegisterStatus
    {
        private long counter;
        private bool updated;
        private string owner;

        internal long Counter {
            get { return counter; }
            set { counter = value; } 
        }

        internal bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        internal string Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        internal RegisterStatus(long counter, bool updated, string owner)
        {
            this.counter = counter;
            this.updated = updated;
            this.owner = owner;
        }
    }
}
