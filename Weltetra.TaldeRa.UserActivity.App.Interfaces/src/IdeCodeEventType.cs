namespace Weltetra.TaldeRa.UserActivity.App.Interfaces {
    public class IdeCodeEventType {
        public string Name { get; private set; }

        private IdeCodeEventType(string name) {
            Name = name;
        }

        /// <summary>
        /// Name values are lowercase single words with no separators, matching the other event type
        /// classes.
        /// </summary>
        public static readonly IdeCodeEventType SelectionChanged = new IdeCodeEventType("selectionchanged");
        public static readonly IdeCodeEventType Paste = new IdeCodeEventType("paste");
        public static readonly IdeCodeEventType Copy = new IdeCodeEventType("copy");
        public static readonly IdeCodeEventType Cut = new IdeCodeEventType("cut");
    }
}
