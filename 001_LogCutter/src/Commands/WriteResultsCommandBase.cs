namespace LogCutter.Commands
{
    using System.Collections.Generic;

    using LogCutter.Core;
    using LogCutter.Core.Engine;
    using LogCutter.Core.Entities;

    /// <summary>
    /// Common functionality for commands that write results to output.
    /// </summary>
    public abstract class WriteResultsCommandBase : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WriteResultsCommandBase"/> class.
        /// </summary>
        /// <param name="engine">Seearch engine.</param>
        /// <param name="form">Form to include in command.</param>
        protected WriteResultsCommandBase(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Stays abstract so each subclass supplies its own way of writing the results.
        /// </summary>
        protected abstract override void DoExecute();

        /// <summary>
        /// Writes the specified results to the specified file.
        /// </summary>
        /// <param name="fileName">The name of the file to write to.</param>
        /// <param name="lines">The results to write.</param>
        protected void WriteResults(string fileName, List<Entity> lines)
        {
            // Disposed after writing, so the file is closed even when writing throws.
            using (ResultWriter writer = new ResultWriter(fileName, true))
            {
                this.WriteResults(writer, lines);
            }
        }

        /// <summary>
        /// Writes the specified results using the specified writer.
        /// </summary>
        /// <param name="writer">The renderer to use to write the results.</param>
        /// <param name="lines">The results to write.</param>
        protected void WriteResults(ResultWriter writer, List<Entity> lines)
        {
            // The arguments header comes before any result, and only when PrintArguments is set.
            if (this.Form.Arguments.Results.PrintArguments)
            {
                writer.WriteArguments(this.Form.Arguments);
            }

            LineEntityWrapper eiw = new LineEntityWrapper();
            // The key stays eiw.LineNumber throughout the loop, so each assignment replaces the
            // single entry and WriteResult sees one entity per call.
            OverflowDictionary<long, Entity> results = new OverflowDictionary<long, Entity>(1);
            foreach (Entity entity in lines)
            {
                results[eiw.LineNumber] = entity;
                writer.WriteResult(results);
            }

            // The summary is written after the results, even when lines is empty.
            writer.WriteSummary(0L, 0L, false);
        }
    }
}
