/*
 * Value key that identifies a tag by its creator and creation time. Equality and hashing both use
 * these two fields, so equal keys match in dictionaries and sets.
 */
using System;

namespace Weltetra.TaldeRa.Tagging.Core {
    public struct TagIdKey {
        public string Creator;
        public DateTime DateCreated;
        public TagIdKey(string creator, DateTime dateCreated) {
            this.Creator = creator;
            this.DateCreated = dateCreated;
        }
        public TagIdKey(Tag tag) {
            this.Creator = tag.Creator;
            this.DateCreated = tag.DateCreated;
        }
        public override bool Equals(object other) {
            if (other == null || !(other is TagIdKey))
                return false;
            var otherKey = (TagIdKey)other;
            // String == compares ordinally. DateTime == compares ticks only, so keys that differ
            // just in DateTimeKind count as equal.
            return otherKey.Creator == this.Creator && otherKey.DateCreated == this.DateCreated;
        }
        public override int GetHashCode() {
            return this.Creator.GetHashCode() ^ this.DateCreated.GetHashCode();
        }
        public override string ToString() {
            // The "o" round-trip format keeps full tick precision.
            return string.Concat(this.Creator, " ", this.DateCreated.ToString("o"));
        }
    }
}
