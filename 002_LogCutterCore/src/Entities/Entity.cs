using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LogCutter.Core.Entities
{
    /// <summary>
    /// One log line with fixed fields plus a bag of extra named properties; fixed names take
    /// precedence over the bag.
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>The file.</value>
        public string File { get; set; }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        public long Length { get; set; }

        /// <summary>
        /// Gets or sets the line number.
        /// </summary>
        /// <value>The line number.</value>
        public long LineNumber { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
        public string Time { get; set; }

        /// <summary>
        /// Gets or sets the thread.
        /// </summary>
        /// <value>The thread.</value>
        public string Thread { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public string Level { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        public string Logger { get; set; }

        /// <summary>
        /// Gets or sets the thread context.
        /// </summary>
        /// <value>The thread context.</value>
        public string ThreadContext { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets a list of the names of all of the properties on this entity.
        /// </summary>
        /// <value>The property keys.</value>
        public List<string> PropertyKeys
        {
            // Lists string fields only when non-null; Length and LineNumber are always present
            // because they cannot be null.
            get
            {
                List<string> keys = new List<string>();
                if (Time != null)
                {
                    keys.Add("Time");
                }
                if (Thread != null)
                {
                    keys.Add("Thread");
                }
                if (Level != null)
                {
                    keys.Add("Level");
                }
                if (Logger != null)
                {
                    keys.Add("Logger");
                }
                if (ThreadContext != null)
                {
                    keys.Add("ThreadContext");
                }
                if (Message != null)
                {
                    keys.Add("Message");
                }
                if (File != null)
                {
                    // The key is "FileName", not "File", matching the names used by GetValue and
                    // SetValue.
                    keys.Add("FileName");
                }
                keys.Add("Length");
                keys.Add("LineNumber");
                if (Text != null)
                {
                    keys.Add("Text");
                }
                // Extra property names follow the fixed ones; a bag key equal to a fixed name
                // would appear twice but never be reachable.
                keys.AddRange(m_Properties.Keys);
                return keys;
            }
        }

        #region Methods

        /// <summary>
        /// Determines whether the specified name contains value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name contains value; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsValue(string name)
        {
            // Builds the full key list on every call, so this is linear in the number of
            // properties.
            return PropertyKeys.Contains(name);
        }

        /// <summary>
        /// Gets the value int64.
        /// </summary>
        /// <param name="name">The name.</param>
        public long GetValueInt64(string name)
        {
            switch (name)
            {
                case "Length":
                    return Length;
                case "LineNumber":
                    return LineNumber;
                default:
                    // Other names go through GetValue, so an unknown name throws from the
                    // dictionary and a non-numeric string throws from Convert.
                    return Convert.ToInt64(GetValue(name));
            }
        }

        /// <summary>
        /// Gets the value single.
        /// </summary>
        /// <param name="name">The name.</param>
        public float GetValueSingle(string name)
        {
            return Convert.ToSingle(GetValue(name));
        }

        /// <summary>
        /// Trys to get a single valie.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value could be converted; otherwise, <c>fales</c> (the value is treated as 0).</returns>
        public bool TryGetSingleValue(string name, out float value)
        {
            bool success;
            // A property this entity does not hold gives 0 and false rather than the exception
            // GetValue throws for it.
            if (!ContainsValue(name))
            {
                value = 0f;
                return false;
            }
            object valueObj = GetValue(name);
            // Strings are parsed with TryParse so bad text gives false instead of an exception.
            if (valueObj is string)
            {
                success = float.TryParse((string)valueObj, out value);
            }
            else
            {
                // Non-string values, including null, go through Convert; any conversion failure
                // yields 0 and false.
                try
                {
                    value = Convert.ToSingle(valueObj);
                    success = true;
                }
                catch
                {
                    value = 0f;
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Gets the value string.
        /// </summary>
        /// <param name="name">The name.</param>
        public string GetValueString(string name)
        {
            switch (name)
            {
                case "FileName":
                    return File;
                case "Text":
                    return Text;
                case "Time":
                    return Time;
                case "Thread":
                    return Thread;
                case "Level":
                    return Level;
                case "Logger":
                    return Logger;
                case "ThreadContext":
                    return ThreadContext;
                case "Message":
                    return Message;
                default:
                    // The cast throws if an extra property holds a non-string value.
                    return (string)GetValue(name);
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="name">The name.</param>
        public object GetValue(string name)
        {
            switch (name)
            {
                case "FileName":
                    return File;
                case "Length":
                    return Length;
                case "LineNumber":
                    return LineNumber;
                case "Text":
                    return Text;
                case "Time":
                    return Time;
                case "Thread":
                    return Thread;
                case "Level":
                    return Level;
                case "Logger":
                    return Logger;
                case "ThreadContext":
                    return ThreadContext;
                case "Message":
                    return Message;
                default:
                    // An unknown name throws KeyNotFoundException rather than returning null.
                    return m_Properties[name];
            }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void SetValue(string name, object value)
        {
            switch (name)
            {
                case "FileName":
                    File = (string)value;
                    break;
                case "Length":
                    // The value must be a boxed long; a boxed int fails this cast.
                    Length = (long)value;
                    break;
                case "LineNumber":
                    LineNumber = (long)value;
                    break;
                case "Text":
                    Text = (string)value;
                    break;
                case "Time":
                    Time = (string)value;
                    break;
                case "Thread":
                    Thread = (string)value;
                    break;
                case "Level":
                    Level = (string)value;
                    break;
                case "Logger":
                    Logger = (string)value;
                    break;
                case "ThreadContext":
                    ThreadContext = (string)value;
                    break;
                case "Message":
                    Message = (string)value;
                    break;
                default:
                    // Any other name is stored in the bag, adding it if new.
                    m_Properties[name] = value;
                    break;
            }
        }

        #endregion

        #region Implementation

        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        #endregion
    }
}
