/*
 * Holds the outcome of parsing an end tag: the creator and creation time on success, or a
 * read-only list of parse errors on failure. IsSuccess is true exactly when that list is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core {
    public class EndTagParseResult {
        public string Creator { get; private set; }
        public DateTime DateCreated { get; private set; }
        public ReadOnlyCollection<TagParseError> Errors { get; private set; }
        /// <summary>If this is false than there were errors during parse and results are unusable</summary>
        public bool IsSuccess { get { return this.Errors.Count == 0; } }
        public EndTagParseResult(string creator, DateTime dateCreated) {
            // The null check comes first, so a null creator gets ArgumentNullException rather than
            // the more general ArgumentException below.
            if (creator == null)
                throw new ArgumentNullException("creator");
            if (String.IsNullOrWhiteSpace(creator))
                throw new ArgumentException("creator is empty or contains only whitespaces");
            this.Creator = creator;
            this.DateCreated = dateCreated;
            this.Errors = new ReadOnlyCollection<TagParseError>(new List<TagParseError>());
        }
        /// <summary>
        /// Leaves Creator null and DateCreated at default(DateTime). An empty list here still
        /// yields IsSuccess true.
        /// </summary>
        public EndTagParseResult(List<TagParseError> errors) {
            if (errors == null)
                throw new ArgumentNullException("errors");
            // ReadOnlyCollection wraps the caller's list without copying it, so later changes to
            // that list show through Errors.
            this.Errors = new ReadOnlyCollection<TagParseError>(errors);
        }
    }
}
