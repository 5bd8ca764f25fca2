namespace LogCutter
{
    using System.Windows.Forms;

    /// <summary>
    /// Couples <see cref="ColumnHeader"/> to a <see cref="Core.Entities.Entity"/> property.
    /// </summary>
    public class ColumnDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDetails"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the <see cref="Core.Entities.Entity"/> property</param>
        public ColumnDetails(string propertyName)
        {
            // No null check; a null name makes ToString return an empty string.
            this.PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the property name associated with this column.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Gets or sets a <see cref="ColumnHeader"/> that is updated to reflect changes to the column.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ColumnHeader Header { get; set; }

        /// <summary>
        /// Returns a string representation of the column.
        /// </summary>
        /// <returns>A string representation of the column.</returns>
        public override string ToString()
        {
            // string.Format turns a null PropertyName into an empty string, never null.
            return string.Format("{0}", this.PropertyName);
        }
    }
}
