/*
 * Holds a pair of 16-bit coordinates that round-trips through a four-byte binary form: the
 * BinaryReader constructor reads it and Write emits it, both in X-then-Y order, with equality by
 * value.
 */
using System;
using System.IO;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces {
  public struct MousePosDto : IEquatable<MousePosDto> {
    public short X;
    public short Y;

    public MousePosDto(BinaryReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      // The read order must match Write, X first, or positions read back with their coordinates
      // swapped.
      this.X = reader.ReadInt16();
      this.Y = reader.ReadInt16();
    }

    public MousePosDto(short x, short y) {
      this.X = x;
      this.Y = y;
    }

    public static bool operator ==(MousePosDto a, MousePosDto b) {
      return a.Equals(b);
    }

    public static bool operator !=(MousePosDto a, MousePosDto b) {
      return a.X != b.X || a.Y != b.Y;
    }

    public void Write(BinaryWriter writer) {
      if (writer == null) {
        throw new ArgumentNullException("writer");
      }

      writer.Write(this.X);
      writer.Write(this.Y);
    }

    public override bool Equals(object obj) {
      if (!(obj is MousePosDto)) {
        return false;
      }

      return this.Equals((MousePosDto)obj);
    }

    public bool Equals(MousePosDto other) {
      return this.X == other.X && this.Y == other.Y;
    }

    public override string ToString() {
      return string.Format("[{0},{1}]", this.X, this.Y);
    }

    /// <summary>
    /// Both shorts widen to int before the XOR, so (3,5) gives 6; positions that are equal under
    /// Equals always get the same hash.
    /// </summary>
    public override int GetHashCode() {
      return this.X ^ this.Y;
    }
  }
}
