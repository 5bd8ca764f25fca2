/*
 * Holds the search engine proxy and the main form together so other code can reach both.
 */
using System.Web;
using System.Windows.Forms;
using LogCutter.Core.Engine;
using LogCutter.Core.Config;
using LogCutter.Core.Search;

namespace LogCutter
{
    public class Model
    {
        public SearchEngineProxy Engine { get; set; }

        public MainForm Form { get; set; }
    }
}
