/*
 * Gives a line's file name, line number, text and length as typed properties. Each one reads and
 * writes through the Entity held by the base class, using one of the four names below.
 */
namespace LogCutter.Core.Entities
{
    public class LineEntityWrapper : EntityWrapper
    {
        /// <summary>
        /// These names must match the cases in Entity.GetValue and SetValue. "FileName" is stored
        /// in Entity.File, and any other name would go into the entity's extra property dictionary.
        /// </summary>
        public const string PropertyNameFile = "FileName";
        public const string PropertyNameLength = "Length";
        public const string PropertyNameLineNumber = "LineNumber";
        public const string PropertyNameText = "Text";

        public LineEntityWrapper()
        {
        }
        public LineEntityWrapper(string fileName, long lineNumber, string text, long length)
        {
            FileName = fileName;
            LineNumber = lineNumber;
            Text = text;
            Length = length;
        }

        public string FileName
        {
            get
            {
                return this.Entity.GetValueString(PropertyNameFile);
            }
            set
            {
                this.Entity.SetValue(PropertyNameFile, value);
            }
        }
        public long Length
        {
            get
            {
                return this.Entity.GetValueInt64(PropertyNameLength);
            }
            set
            {
                // The value is passed as a boxed long, which Entity.SetValue's (long) cast needs
                // to unbox; a boxed int would fail that cast.
                this.Entity.SetValue(PropertyNameLength, value);
            }
        }

        public long LineNumber
        {
            get
            {
                return this.Entity.GetValueInt64(PropertyNameLineNumber);
            }
            set
            {
                this.Entity.SetValue(PropertyNameLineNumber, value);
            }
        }

        public string Text
        {
            get
            {
                return this.Entity.GetValueString(PropertyNameText);
            }
            set
            {
                this.Entity.SetValue(PropertyNameText, value);
            }
        }
    }
}
