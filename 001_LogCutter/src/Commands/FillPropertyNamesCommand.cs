/*
 * Fills three property drop-downs from one list that only ever grows. The list is copied into a
 * combo at three different points, so each later combo holds all the earlier names plus more. The
 * file filter combo gets container properties only. The first line filter combo adds entry
 * properties and the properties of both parsers. The second line filter combo adds the properties
 * of the first filter's matcher.
 */
using System;
using System.Collections.Generic;
using LogCutter.Core.Config;

namespace LogCutter.Commands
{
    public class FillPropertyNamesCommand : LogCutterCommandBase
    {
        public FillPropertyNamesCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            List<string> list = new List<string>();
            LogCutter.Core.Sources.ISearchSource source = LogCutter.Core.Sources.SourceFactory.GetSource(Form.Arguments);
            list.AddRange(source.GetContainerProperties());

            Form.CboFileFilterProperty1.Items.Clear();
            // ToArray takes a snapshot, so names added to the list later don't reach this combo;
            // duplicates are kept as they are.
            Form.CboFileFilterProperty1.Items.AddRange(list.ToArray());

            list.AddRange(source.GetEntryProperties());

            if (Form.Arguments != null)
            {
                FillArguments();

                // A null pattern is passed as an empty string, and a parser type the factory
                // returns null for adds no names.
                LogCutter.Core.Search.IMatcher parser = LogCutter.Core.Parsing.ParserFactory.GetParser(Form.Arguments.Input.Parser1.ParserType, "Text", Form.Arguments.Input.Parser1.Pattern ?? String.Empty);
                if (parser != null)
                {
                    list.AddRange(parser.GetProperties());
                }
                LogCutter.Core.Search.IMatcher parser1 = LogCutter.Core.Parsing.ParserFactory.GetParser(Form.Arguments.Input.Parser2.ParserType, "Text", Form.Arguments.Input.Parser2.Pattern ?? String.Empty);
                if (parser1 != null)
                {
                    list.AddRange(parser1.GetProperties());
                }
            }
            Form.CboLineFilterProperty1.Items.Clear();
            Form.CboLineFilterProperty1.Items.AddRange(list.ToArray());

            if (Form.Arguments != null)
            {
                // Any failure while building the matcher is swallowed, so the second line combo
                // then gets the same names as the first.
                try
                {
                    MatcherArguments filter1 = Form.Arguments.Matching.Filter1;
                    LogCutter.Core.Search.IMatcher matcher = LogCutter.Core.Search.MatcherFactory.Instance.GetMatcher(filter1.MatchType, filter1.MatchTypeClass, "Text", filter1.SearchText, false, false);
                    if (matcher != null)
                    {
                        list.AddRange(matcher.GetProperties());
                    }
                }
                catch (Exception)
                {
                }
            }

            Form.CboLineFilterProperty2.Items.Clear();
            Form.CboLineFilterProperty2.Items.AddRange(list.ToArray());
        }
    }
}
