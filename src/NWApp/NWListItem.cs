namespace NWApp
{
    /// <summary>
    /// A name and id pair for combo boxes (DisplayMember "Name", ValueMember "ID").
    /// </summary>
    public class NWListItem
    {
        private string name;
        private int id;

        public NWListItem(string name, int id)
        {
            this.name = name;
            this.id = id;
        }

        public string Name
        {
            get { return name; }
        }

        public int ID
        {
            get { return id; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
