using System;
using System.Collections.Generic;

namespace Weltetra.TaldeRa.Core.Tools {
	/// <summary>
	/// Implements the behavior of attaching tags to any class it's derived.
	/// </summary>
	public class TagableObject : ITagableObject {
		/// <summary>
		/// Tags associated with the object.
		/// </summary>
		private Dictionary<Type, object> mTags;

		/// <summary>
		/// Sets the tag of the specified type to the given value.
		/// </summary>
		/// <param name="value">Value of the tag.</param>
		public void SetTag<T>(T value) {
			// The dictionary is created on the first SetTag only, so an object without tags
			// allocates none. Every reader must therefore treat a null mTags as having no tags.
			if (mTags == null) {
				mTags = new Dictionary<Type, object>();
			}

			// The key is the static type argument, not the runtime type of the value.
			// SetTag<object>(s) and SetTag<string>(s) store two separate tags, and setting the
			// same T again overwrites the old value.
			mTags[typeof(T)] = value;
		}

		/// <summary>
		/// Determines whether the object has a tag with the specified type.
		/// </summary>
		public bool HasTag<T>() {
			return mTags != null && mTags.ContainsKey(typeof(T));
		}

		/// <summary>
		/// Tries to get the tag of the specified type.
		/// </summary>
		/// <param name="result">Value of the found tag.</param>
		/// <returns>false, if the tag of the specified type doesn't exist; otherwise true.</returns>
		public bool TryGetTag<T>(out T result) {
			object value;

			if (mTags == null || !mTags.TryGetValue(typeof(T), out value)) {
				result = default(T);
				return false;
			}

			// This cast holds because SetTag stores each value under its own T.
			result = (T)value;
			return true;
		}

		/// <summary>
		/// Gets the tag of the specified type.
		/// </summary>
		/// <returns>Value of the found tag.</returns>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">Tag of the specified type was not found</exception>
		public T GetTag<T>() {
			object value;

			if (mTags == null || !mTags.TryGetValue(typeof(T), out value)) {
				throw new KeyNotFoundException(string.Format("Tag '{0}' was not found", typeof(T).FullName));
			}

			return (T)value;
		}

		/// <summary>
		/// Removes the tag of the specified type.
		/// </summary>
		/// <returns>false, if the tag of the specified type doesn't exist; otherwise true.</returns>
		public bool RemoveTag<T>() {
			if (mTags == null) {
				return false;
			}

			return mTags.Remove(typeof(T));
		}
	}
}
