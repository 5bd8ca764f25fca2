namespace LogCutter.Commands
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    using LogCutter.Core;
    using LogCutter.Core.Config;
    using LogCutter.Core.ConfigStorage;
    using LogCutter.Core.Entities;
    using LogCutter.Core.Engine;
    using LogCutter.Properties;

    /// <summary>
    /// Base for all LogCutter commands.
    /// </summary>
    public abstract class LogCutterCommandBase : CommandBase
    {
        /// <summary>
        /// Suffix appended to the end of a saved search name.
        /// </summary>
        protected const string SavedSearchSuffix = ".SavedSearch";

        /// <summary>
        /// Root filename for the settings and temporary settings of LogCutter.
        /// </summary>
        private const string SettingsFileName = "LogCutterSettings";

        /// <summary>
        /// Engine instance.
        /// </summary>
        private readonly ISearchEngine m_Engine;

        /// <summary>
        /// Main form instance.
        /// </summary>
        private readonly MainForm m_Form;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogCutterCommandBase"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        protected LogCutterCommandBase(ISearchEngine engine, MainForm form)
        {
            // Both are required because Engine and Form are used without further null checks.
            if (engine == null) { throw new ArgumentNullException("engine"); }
            if (form == null) { throw new ArgumentNullException("form"); }

            this.m_Engine = engine;
            this.m_Form = form;
        }

        /// <summary>
        /// Gets the engine associated with the command.
        /// </summary>
        protected ISearchEngine Engine
        {
            get { return this.m_Engine; }
        }

        /// <summary>
        /// Gets the form associated with the command.
        /// </summary>
        protected MainForm Form
        {
            get { return this.m_Form; }
        }

        /// <summary>
        /// Fills the arguments from the form.
        /// </summary>
        protected void FillArguments()
        {
            this.FillArguments(this.Form.Arguments);
        }

        /// <summary>
        /// Fills the arguments from the form.
        /// </summary>
        /// <param name="arguments">Argument object to fill.</param>
        protected void FillArguments(Arguments arguments)
        {
            // The controls are bound to the arguments' objects; a binding writes its value only
            // when its control is validated, so a value still being typed is written here.
            foreach (object source in new object[] { arguments, arguments.Input, arguments.Input.Filter1, arguments.Input.Parser1, arguments.Input.Parser2, arguments.Matching.Filter1, arguments.Matching.Filter2, arguments.Results })
            {
                foreach (Binding binding in this.Form.BindingContext[source].Bindings)
                {
                    // A combo box with nothing chosen has no value to write.
                    if (TypeDescriptor.GetProperties(binding.Control)[binding.PropertyName].GetValue(binding.Control) != null)
                    {
                        binding.WriteValue();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the arguments in the form.
        /// </summary>
        /// <param name="arguments">Argument object to set.</param>
        protected void SetArguments(Arguments arguments)
        {
            // The form's Arguments are replaced first so the combo boxes are refilled from the
            // loaded values.
            this.Form.Arguments = arguments;
            this.SetArguments();
        }

        /// <summary>
        /// Sets the arguments in the form.
        /// </summary>
        protected void SetArguments()
        {
            // Only the drop-down items are rebuilt from each history collection; the combo boxes'
            // current text is not set here.
            PopulateHistory(this.Form.CboFileFilterText, this.Form.Arguments.InputFilters);
            PopulateHistory(this.Form.CboInputFolder, this.Form.Arguments.InputFolders);
            PopulateHistory(this.Form.CboOutputFile, this.Form.Arguments.OutputFiles);
            PopulateHistory(this.Form.CboLineFilterText1, this.Form.Arguments.SearchTexts);
        }

        /// <summary>
        /// Sets the <paramref name="combo"/> selected item with the same <paramref name="value"/>.
        /// </summary>
        /// <typeparam name="T">Value type.</typeparam>
        /// <param name="combo">Combo box that contains <see cref="EnumWrapper{T}"/> items.</param>
        /// <param name="value">Value to look for.</param>
        private void SetSelectedItem<T>(ComboBox combo, T value)
        {
            // Every item must be an EnumWrapper<T> or the foreach cast throws
            // InvalidCastException; when no item matches, the selection is left unchanged.
            foreach (EnumWrapper<T> item in combo.Items)
            {
                if (item.Value.Equals(value))
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Populates the history of the <paramref name="combo"/> with the <paramref name="history"/>.
        /// </summary>
        /// <param name="combo">Combo box with text values.</param>
        /// <param name="history">String collection of values.</param>
        private static void PopulateHistory(ComboBox combo, System.Collections.Specialized.StringCollection history)
        {
            // Cleared first so repeated calls never duplicate entries; history must not be null or
            // the foreach throws.
            combo.Items.Clear();
            foreach (string item in history)
            {
                combo.Items.Add(item);
            }
        }

        /// <summary>
        /// Saves the arguments in the default settings location.
        /// </summary>
        public void SaveArguments()
        {
            // With a serializer Extension of "xml" this gives LogCutterSettings.xml in the
            // settings folder.
            this.SaveArguments(SettingsFileName);
        }

        /// <summary>
        /// Saves the arguments in the default settings location.
        /// </summary>
        /// <param name="rootFilename">Root name for the file.</param>
        public void SaveArguments(string rootFilename)
        {
            // A new serializer for each call; saving and loading both use GetSerializer, so the
            // file extension always matches.
            ISerializer<Arguments> serializer = GetSerializer();
            this.Form.Arguments.Save(serializer, GetSettingsFilename(serializer, rootFilename));
        }

        /// <summary>
        /// Tries to load the arguments from the default settings location.
        /// </summary>
        /// <param name="arguments">Arguments to output.</param>
        /// <returns><see langword="true"/> if the arguments were loaded.</returns>
        public static bool TryLoadArguments(out Arguments arguments)
        {
            return TryLoadArguments(SettingsFileName, out arguments);
        }

        /// <summary>
        /// Tries to load the arguments from the default settings location.
        /// </summary>
        /// <param name="rootFilename">Root filename.</param>
        /// <param name="arguments">Arguments to output.</param>
        /// <returns><see langword="true"/> if the arguments were loaded.</returns>
        public static bool TryLoadArguments(string rootFilename, out Arguments arguments)
        {
            ISerializer<Arguments> serializer = GetSerializer();
            // Loading uses the same root name and serializer as saving, so a file saved under a
            // root name is found again under that name.
            return Arguments.TryLoad(serializer, GetSettingsFilename(serializer, rootFilename), out arguments);
        }

        private static ISerializer<Arguments> GetSerializer()
        {
            return new XmlSerializerWrapper<Arguments>();
        }

        private static string GetSettingsFilename(ISerializer<Arguments> serializer, string rootFilename)
        {
            // Extension is joined with a dot; for example a folder C:\Tools, root
            // "LogCutterSettings" and extension "xml" give C:\Tools\LogCutterSettings.xml.
            return Path.Combine(GetSettingsFolder(), rootFilename + "." + serializer.Extension);
        }

        /// <summary>
        /// Gets the location where settings files are to be stored.
        /// </summary>
        /// <returns>Returns the path of the settings folder.</returns>
        protected static string GetSettingsFolder()
        {
            string returnValue;
            // Chosen by a user setting: a LogCutter folder under the roaming application data, or
            // the folder of this assembly.
            if (Settings.Default.StoreSettingsInProfile)
            {
                returnValue = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                returnValue = Path.Combine(returnValue, "LogCutter");
                // Created on demand, so even loading settings can create this directory.
                if (!Directory.Exists(returnValue))
                {
                    Directory.CreateDirectory(returnValue);
                }
            }
            else
            {
                // The directory of the assembly that contains this code.
                returnValue = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            return returnValue;
        }
    }
}
