/*
 * Holds numeric skin choices for the background, the main view and extra elements.
 */
using System.Collections.Generic;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwGameSkin
    {
        public int BackgroundSkin { get; set; }

        public int MainSkin { get; set; }

        public IList<int> SkinElements { get; set; }
    }
}
