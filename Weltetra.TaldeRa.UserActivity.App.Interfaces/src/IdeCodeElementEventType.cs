/*
 * Defines a fixed set of code-element event kinds that work like a typed enum. The private
 * constructor means the four static instances below are the only ones, and each carries a
 * lowercase text Name.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Interfaces {
    public class IdeCodeElementEventType {
        /// <summary>
        /// Set only by the constructor, so an instance's text never changes after creation.
        /// </summary>
        public string Name { get; private set; }

        private IdeCodeElementEventType(string name) {
            Name = name;
        }

        public static readonly IdeCodeElementEventType VisibleStart = new IdeCodeElementEventType("visiblestart");
        public static readonly IdeCodeElementEventType VisibleEnd = new IdeCodeElementEventType("visibleend");
        public static readonly IdeCodeElementEventType EditStart = new IdeCodeElementEventType("editstart");
        public static readonly IdeCodeElementEventType EditEnd = new IdeCodeElementEventType("editend");
    }
}
