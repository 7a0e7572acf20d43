/*
 * Contract for turning an ASTElementInformationTag and its text Span into a ServerTag, with
 * TagType exposing a Type.
 */
using System;
using Weltetra.TaldeRa.Core.Itm;
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public interface IServerTagProvider
    {
        Type TagType { get; }
        ServerTag CreateServerTag( ASTElementInformationTag tag, Span span );
    }
}
