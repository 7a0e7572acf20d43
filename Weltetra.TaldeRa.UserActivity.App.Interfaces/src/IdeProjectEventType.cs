namespace Weltetra.TaldeRa.UserActivity.App.Interfaces {
    public class IdeProjectEventType {
        public string Name { get; private set; }

        /// <summary>
        /// Because the constructor is private, the seven fields below are the only instances. With
        /// no Equals override, two instances are equal only when they are the same reference.
        /// </summary>
        private IdeProjectEventType(string name) {
            Name = name;
        }

        public static readonly IdeProjectEventType SwitchTo = new IdeProjectEventType("switchto");
        public static readonly IdeProjectEventType Add = new IdeProjectEventType("add");
        public static readonly IdeProjectEventType Remove = new IdeProjectEventType("remove");
        public static readonly IdeProjectEventType Rename = new IdeProjectEventType("rename");
        public static readonly IdeProjectEventType Open = new IdeProjectEventType("open");
        public static readonly IdeProjectEventType Close = new IdeProjectEventType("close");
        public static readonly IdeProjectEventType Refresh = new IdeProjectEventType("refresh");
    }
}
