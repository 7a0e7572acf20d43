/*
 * Outcome of parsing one start-tag comment: either a Tag with an empty error list, or a list of
 * errors with Tag left null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class TagParseResult
    {
        public Tag Tag { get; private set; }
        public ReadOnlyCollection<TagParseError> Errors { get; private set; }

        public bool IsSuccess
        {
            // Success is judged only by the error count, so callers should check this before
            // reading Tag.
            get { return Errors.Count == 0; }
        }

        public TagParseResult(Tag tag)
        {
            if (tag == null) { throw new ArgumentNullException("tag"); }

            Tag = tag;
            Errors = new ReadOnlyCollection<TagParseError>(new List<TagParseError>());
        }

        public TagParseResult(List<TagParseError> errors)
        {
            if (errors == null) { throw new ArgumentNullException("errors"); }
            Errors = new ReadOnlyCollection<TagParseError>(errors);
        }
    }
}
