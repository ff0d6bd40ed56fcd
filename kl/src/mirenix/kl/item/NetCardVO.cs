/*
 * Pairs an adapter's SettingID with its description. ToString returns the description, so list
 * controls show it as the item text.
 */
namespace mirenix.kl.item
{
    public class NetCardVO
    {
        public string id;
        private string _name;

        public NetCardVO(string id, string name)
        {
            this.id = id;
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
