/*
 * Minimal pair of a version id and its entity id, without serialization attributes.
 */
namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    public class CodeEntityVersionIdDto
    {
        public int Id { get; set; }

        public int EntityId { get; set; }
    }
}
