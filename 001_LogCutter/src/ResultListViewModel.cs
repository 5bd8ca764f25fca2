/*
 * Drives the main form's results list as a virtual ListView, keeping every result entity in a
 * locked list and building display rows only when the view asks for them. AddResults appends
 * entities from any thread, derives new columns from the first entity of each batch, then marshals
 * onto the UI thread to add headers and grow the virtual size. Complete auto-sizes the columns and
 * Clear resets the view, caches and lines. Rows are cached by index in m_Items and coloured by the
 * first matching enabled highlight rule, or else striped. A column click re-sorts the list and
 * drops that cache, and a double-click opens the first selected line's file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LogCutter.Core;
using LogCutter.Core.Entities;
using System.Drawing;
using LogCutter.Core.Config;
using LogCutter.Core.Search;
using System.Diagnostics;
using System.Threading;

namespace LogCutter
{
    public class ResultListViewModel
    {
        private readonly MainForm m_Form;
        private readonly ListView m_View;
        /// <summary>
        /// Backdrop for odd-indexed rows that no highlight rule matches.
        /// </summary>
        private readonly Color AlternateItemBackColour = Color.Wheat;
        /// <summary>
        /// Toggled when the same column is clicked twice in a row; when set, it flips the sign of
        /// each comparison.
        /// </summary>
        private bool m_ReverseSort;
        /// <summary>
        /// Keyed by property name, which is also the header text, so a header click can find its
        /// details from the header alone.
        /// </summary>
        private readonly Dictionary<string, ColumnDetails> m_Columns = new Dictionary<string, ColumnDetails>();
        /// <summary>
        /// Caches one matcher per rule, so each rule's filter is turned into a matcher only once
        /// until Clear.
        /// </summary>
        private readonly Dictionary<HighlightRule, IMatcher> m_HighlightRuleMatchers = new Dictionary<HighlightRule, IMatcher>();
        /// <summary>
        /// Row cache keyed by position in m_Lines; it must be emptied whenever m_Lines is reordered
        /// or cleared, since an index then points at a different entity.
        /// </summary>
        private readonly Dictionary<int, EntityListViewItem> m_Items = new Dictionary<int, EntityListViewItem>();
        private readonly List<Entity> m_Lines = new List<Entity>();
        /// <summary>
        /// Guards m_Lines, and m_Items inside the view callbacks, because results arrive on worker
        /// threads while the UI thread reads them.
        /// </summary>
        private readonly object m_LinesSyncRoot = new object();
        /// <summary>
        /// -1 means no column has been sorted yet, so the first click on any column sorts
        /// ascending.
        /// </summary>
        private int m_LastSortColumn = -1;

        /// <summary>
        /// Hooks the results list's events; rows are not added to the view but supplied on demand
        /// through RetrieveVirtualItem.
        /// </summary>
        public ResultListViewModel(MainForm form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }
            m_Form = form;
            m_View = m_Form.LvResults;
            m_View.ColumnClick += m_View_ColumnClick;
            m_View.DoubleClick += m_View_DoubleClick;
            m_View.RetrieveVirtualItem += m_View_RetrieveVirtualItem;
            // Double buffering cuts flicker while the list repaints as results stream in.
            SetDoubleBuffering(m_View, true);
        }

        public Arguments Arguments { get; set; }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while new results keep
        /// arriving.
        /// </summary>
        public List<Entity> Lines
        {
            get
            {
                List<Entity> result;
                lock (m_LinesSyncRoot)
                {
                    result = new List<Entity>(m_Lines);
                }
                return result;
            }
        }

        public List<Entity> SelectedLines
        {
            get
            {
                List<Entity> result = new List<Entity>();
                // A selected view index equals a position in m_Lines, because rows are built from
                // m_Lines by index.
                foreach (int index in m_View.SelectedIndices)
                {
                    result.Add(Lines[index]);
                }
                return result;
            }
        }

        /// <summary>
        /// Resets the UI on the view's thread first, then the caches and lines; Invoke waits, so
        /// the virtual size is already zero before m_Lines is emptied.
        /// </summary>
        public void Clear()
        {
            ThreadStart clearView = () =>
                {
                    m_View.VirtualListSize = 0;
                    m_View.Columns.Clear();
                    m_Form.LstColumns.Items.Clear();
                };
            m_View.Invoke(clearView);
            m_Columns.Clear();
            // Dropping the matchers means the next result set builds fresh ones.
            m_HighlightRuleMatchers.Clear();
            m_Items.Clear();
            lock (m_LinesSyncRoot)
            {
                m_Lines.Clear();
            }
        }

        /// <summary>
        /// Columns come only from the first entity of each batch: a batch whose first entity has
        /// keys Time and Level, then one whose first has Time, Level and Thread, adds just a Thread
        /// column on the second call.
        /// </summary>
        public void AddResults(IList<Entity> lines)
        {
            List<ColumnDetails> newColumns = new List<ColumnDetails>();
            // Lines and columns change together under one lock, so RetrieveVirtualItem sees them
            // consistent when it reads m_Columns.Keys.
            lock (m_LinesSyncRoot)
            {
                m_Lines.AddRange(lines);
                // An empty batch adds no lines or columns but still resets the view size below.
                if (lines.Count > 0)
                {
                    foreach (string key in lines[0].PropertyKeys)
                    {
                        if (!m_Columns.ContainsKey(key))
                        {
                            ColumnHeader column = new ColumnHeader();
                            column.Text = key;
                            ColumnDetails columnDetails = new ColumnDetails(key);
                            columnDetails.Header = column;
                            m_Columns[key] = columnDetails;
                            newColumns.Add(columnDetails);
                        }
                    }
                }
            }
            {
                ThreadStart threadStart = () =>
                {
                    int newListSize;
                    // The count is re-read on the UI thread rather than captured, so the size
                    // always reflects the full total, e.g. batches of 100 and 50 lines give 150.
                    lock (m_LinesSyncRoot)
                    {
                        newListSize = m_Lines.Count;
                    }
                    // Batches the header additions and resize into one repaint; the finally keeps
                    // the view from staying frozen if adding fails.
                    m_View.BeginUpdate();
                    try
                    {
                        foreach (ColumnDetails newColumn in newColumns)
                        {
                            m_View.Columns.Add(newColumn.Header);
                            // The same ColumnDetails goes into the form's column list, so that
                            // list mirrors the view's headers.
                            m_Form.LstColumns.Items.Add(newColumn);
                        }
                        m_View.VirtualListSize = newListSize;
                    }
                    finally
                    {
                        m_View.EndUpdate();
                    }
                };
                // Invoke blocks the calling thread until the UI work finishes.
                m_View.Invoke(threadStart);
            }
        }

        /// <summary>
        /// Sizes every header to fit its content, as a single update on the UI thread.
        /// </summary>
        public void Complete()
        {
            ThreadStart threadStart = () =>
                {
                    m_View.BeginUpdate();
                    try
                    {
                        foreach (ColumnHeader column in m_View.Columns)
                        {
                            column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        }
                    }
                    finally
                    {
                        m_View.EndUpdate();
                    }
                };
            m_View.Invoke(threadStart);
        }

        /// <summary>
        /// Control.SetStyle is not public, so reflection is used to turn OptimizedDoubleBuffer on
        /// or off for the given control.
        /// </summary>
        private static void SetDoubleBuffering(Control control, bool enable)
        {
            var doubleBufferPropertyInfo = typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            doubleBufferPropertyInfo.Invoke(control, new Object[] { ControlStyles.OptimizedDoubleBuffer, enable });
        }

        /// <summary>
        /// A repeat click on the same column reverses the order and a new column starts ascending.
        /// The header text is read on the UI thread to find the column's details, m_Lines is sorted
        /// under the lock after dropping cached rows, and the view is then made to redraw.
        /// </summary>
        private void m_View_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (m_LastSortColumn == e.Column)
            {
                m_ReverseSort = !m_ReverseSort;
            }
            else
            {
                m_LastSortColumn = e.Column;
                m_ReverseSort = false;
            }
            int count;
            ColumnDetails columnDetails = null;
            ThreadStart extractColumnDetails = () =>
                {
                    ColumnHeader column = m_View.Columns[e.Column];
                    string columnName = column.Text;
                    columnDetails = m_Columns[columnName];
                };
            // Invoke runs synchronously, so columnDetails is set before the sort below uses it.
            m_View.Invoke(extractColumnDetails);
            lock (m_LinesSyncRoot)
            {
                // Cached rows belong to the old positions; clearing them makes the view rebuild
                // each row from the sorted order.
                m_Items.Clear();
                // Sort
                m_Lines.Sort((left, right) =>
                {
                    int result;
                    try
                    {
                        string leftTextValue;
                        float? leftNumericValue;
                        GetSortValue(left, columnDetails, out leftTextValue, out leftNumericValue);

                        string rightTextValue;
                        float? rightNumericValue;
                        GetSortValue(right, columnDetails, out rightTextValue, out rightNumericValue);

                        // Numbers sort before text; two numbers compare numerically and two texts
                        // as strings, so 9, 10, abc comes out in that order rather than 10, 9 as
                        // plain text would give.
                        if (leftNumericValue != null)
                        {
                            if (rightNumericValue != null)
                            {
                                result = leftNumericValue.Value.CompareTo(rightNumericValue.Value);
                            }
                            else
                            {
                                result = -1;
                            }
                        }
                        else
                        {
                            if (rightNumericValue != null)
                            {
                                result = +1;
                            }
                            else
                            {
                                result = leftTextValue.CompareTo(rightTextValue);
                            }
                        }
                        // Negating after all rules means that in descending order text values come
                        // before numbers.
                        if (m_ReverseSort)
                        {
                            result *= -1;
                        }
                    }
                    catch (Exception)
                    {
                        // A comparison that throws counts the pair as equal, so one bad value does
                        // not abort the whole sort.
                        result = 0;
                    }
                    return result;
                });
                count = m_Lines.Count;
            }
            ThreadStart refreshVirtualView = () =>
                {
                    // The size itself has not changed, so dropping it to zero and back forces the
                    // view to request every visible row again.
                    m_View.VirtualListSize = 0; // Trick to refresh the display.
                    m_View.VirtualListSize = count;
                };
            m_View.Invoke(refreshVirtualView);
        }

        /// <summary>
        /// Gives each entity a text value and, when it reads as a float, a numeric one too: 3.5
        /// yields both, ERROR only text. A missing property yields empty text and no number, so it
        /// sorts among the text values.
        /// </summary>
        private static void GetSortValue(Entity entity, ColumnDetails columnDetails, out string textValue, out float? numericValue)
        {
            if (entity.ContainsValue(columnDetails.PropertyName))
            {
                object value = entity.GetValue(columnDetails.PropertyName);
                textValue = value.ToStringOrEmpty();
                // A stored float is used directly, without a round trip through its text.
                if (value is float)
                {
                    numericValue = ((float)value);
                }
                else
                {
                    float parsedValue;
                    if (float.TryParse(textValue, out parsedValue))
                    {
                        numericValue = parsedValue;
                    }
                    else
                    {
                        numericValue = null;
                    }
                }
            }
            else
            {
                numericValue = null;
                textValue = String.Empty;
            }
        }

        private void m_View_DoubleClick(object sender, EventArgs e)
        {
            var selectedLines = SelectedLines;
            if (selectedLines.Count > 0)
            {
                Entity line = selectedLines[0];
                // Only the first selected line is opened, even when several are selected.
                string fileName = line.File;
                // The shell opens the file of the first selected line with its associated program.
                // Mono's shell execute finds xdg-open but never runs it, so on Unix xdg-open is run
                // by name.
                bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
                // On Unix the file name is quoted so a path containing spaces reaches xdg-open as
                // one argument.
                Process.Start(new ProcessStartInfo
                {
                    FileName = unix ? "xdg-open" : fileName,
                    Arguments = unix ? "\"" + fileName + "\"" : string.Empty,
                    UseShellExecute = true
                });
            }
        }

        /// <summary>
        /// Builds a row the first time the view asks for its index and caches it; an index past the
        /// end of m_Lines gives a null item. A matching highlight rule sets both colours, otherwise
        /// odd rows such as 1, 3 and 5 get the stripe colour.
        /// </summary>
        private void m_View_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            EntityListViewItem item;
            lock (m_LinesSyncRoot)
            {
                if (!m_Items.TryGetValue(e.ItemIndex, out item))
                {
                    if (m_Lines.Count > e.ItemIndex)
                    {
                        Entity line = m_Lines[e.ItemIndex];
                        item = new EntityListViewItem(Arguments, line, m_Columns.Keys);
                        m_Items[e.ItemIndex] = item;

                        var highlightRule = GetHighlightMatch(line);
                        if (highlightRule != null)
                        {
                            item.BackColor = highlightRule.BackColour;
                            item.ForeColor = highlightRule.ForeColour;
                        }
                        else if (e.ItemIndex % 2 == 1)
                        {
                            item.BackColor = AlternateItemBackColour;
                        }
                    }
                    else
                    {
                        item = null;
                    }
                }
            }
            e.Item = item;
        }

        /// <summary>
        /// Walks enabled profiles in order and their enabled rules in order, returning the first
        /// rule whose filter matches. The inner break stops the rules and the outer check stops the
        /// profiles, so an earlier profile wins. Returns null when nothing matches or no profile is
        /// enabled.
        /// </summary>
        private HighlightRule GetHighlightMatch(Entity line)
        {
            HighlightRule result = null;
            foreach (var highlightProfile in Arguments.Highlights.Profiles)
            {
                if (highlightProfile.Enabled)
                {
                    foreach (HighlightRule highlightRule in highlightProfile.Rules)
                    {
                        if (highlightRule.Enabled)
                        {
                            IMatcher matcher;
                            // Matchers are built from the rule's filter on first use and looked up
                            // by the rule object afterwards.
                            if (!m_HighlightRuleMatchers.TryGetValue(highlightRule, out matcher))
                            {
                                matcher = MatcherFactory.Instance.GetMatcher(highlightRule.Filter);
                                m_HighlightRuleMatchers[highlightRule] = matcher;
                            }
                            if (matcher.IsMatch(line))
                            {
                                result = highlightRule;
                                break;
                            }
                        }
                    }
                    if (result != null) break;
                }
            }
            return result;
        }

    }
}
