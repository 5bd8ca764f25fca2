/*
 * Builds one list view row from one entity. For each column name, in order, the entity's value
 * becomes a cell. The first value is the item text and the rest are sub-items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LogCutter.Core.Config;
using LogCutter.Core.Entities;

namespace LogCutter
{
    [Serializable]
    public class EntityListViewItem : ListViewItem
    {
        # region Fields

        private readonly Entity m_Line = null;
        private readonly LineEntityWrapper m_LineWrapper = new LineEntityWrapper();

        # endregion

        public EntityListViewItem(Arguments arguments, Entity line, IEnumerable<string> columnNames)
        {
            if (line == null)
            {
                // A null line is rejected before any cell is built.
                throw new ArgumentNullException("line");
            }

            m_Line = line;

            bool firstText = true;
            foreach (string columnName in columnNames)
            {
                // A missing or null value shows as an empty string, so cells stay aligned with the
                // column names.
                object value = line.ContainsValue(columnName) ? line.GetValue(columnName) : null;
                string str = value == null ? string.Empty : value.ToString();
                if (firstText)
                {
                    Text = str;
                    firstText = false;
                }
                else
                {
                    SubItems.Add(str);
                }
            }
        }

        protected EntityListViewItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
