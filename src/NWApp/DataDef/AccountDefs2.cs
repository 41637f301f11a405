namespace NWApp.DataDef
{
    // The typed DataSet itself is generated from AccountDefs2.xsd at build time.
    public partial class AccountDefs2
    {
        public partial class TAGSRow
        {
            /// <summary>
            /// The values stored in TAGS.TagColor.
            /// </summary>
            public enum TAG_COLOR
            {
                NONE,
                RED,
                ORANGE,
                YELLOW,
                GREEN,
                BLUE,
                PINK,
                GRAY
            }
        }
    }
}
