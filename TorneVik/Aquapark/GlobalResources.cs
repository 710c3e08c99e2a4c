namespace TorneVik
{
    /// <summary>
    /// Constants shared by the water-park page and its nearest list.
    /// </summary>
    public static class GlobalResources
    {
        // identifikator zoznamu najblizsich akvaparkov (ListViewDB._ListViewIdentifier)
        public const int AQUAPARK_LIST = 1;

        // medzery medzi prvkami riadku (GetListSpacing)
        public const double SPACING_ANDROID = 6;
        public const double SPACING_IOS = 8;
    }
}
