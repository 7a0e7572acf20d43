namespace Weltetra.TaldeRa.UserActivity.App.Interfaces {
    public class IdeDocumentEventType {
        public string Name { get; private set; }

        private IdeDocumentEventType(string name) {
            Name = name;
        }

        /// <summary>
        /// Some names here, such as "switchto" and "open", also appear in IdeProjectEventType. The
        /// two are still distinct types, so a document kind cannot be passed where a project kind
        /// is expected.
        /// </summary>
        public static readonly IdeDocumentEventType SwitchTo = new IdeDocumentEventType("switchto");
        public static readonly IdeDocumentEventType Add = new IdeDocumentEventType("add");
        public static readonly IdeDocumentEventType Open = new IdeDocumentEventType("open");
        public static readonly IdeDocumentEventType Close = new IdeDocumentEventType("close");
        public static readonly IdeDocumentEventType Remove = new IdeDocumentEventType("remove");
        public static readonly IdeDocumentEventType Save = new IdeDocumentEventType("save");
        public static readonly IdeDocumentEventType Rename = new IdeDocumentEventType("rename");
    }
}
