/*
 * A workflow entry with a method name, a group and a label.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSWorkflowInfo
    {
        string SvMethod { get; set; }

        string SvGroup { get; set; }

        string UvLabel { get; set; }
    }
}
