using Weltetra.TaldeRa.Core.Tools;

namespace Weltetra.TaldeRa.Core.GraphDom
{
    // note: when changing node hierarchy, be sure to verify custom attribute definitions in Node class
    // and custom attribute handling in GraphElmDesc and GraphElmPropertyDesc
    public class UserNode : Node
    {
        /// <summary>
        /// The name is fixed at construction and no member shown changes it afterwards.
        /// </summary>
        private string mName;
        public override string TypeName { get { return "User"; } }
        public override string Name { get { return mName; } }
        public UserNode(string name)
        {
            mName = name;
        }
    }
}
